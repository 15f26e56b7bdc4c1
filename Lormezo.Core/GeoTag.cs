namespace Lormezo.Core
{
    /// <summary>
    /// GeoTag represents a geographic location.
    /// </summary>
    [System.Serializable]
    public class GeoTag
    {
        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>The latitude.</value>
        public double Latitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>The longitude.</value>
        public double Longitude { get; set; }

        /// <summary>
        /// Gets or sets the placename.
        /// </summary>
        /// <value>The placename.</value>
        public string Placename { get; set; }

        /// <summary>
        /// Gets or sets the region.
        /// </summary>
        /// <value>The region.</value>
        public string Region { get; set; }
    }
}
