/*
 * Contract for a view with an integer zoom factor and step-wise zooming in and out.
 */
namespace lormeZo.Infrastructure.Interfaces
{
    public interface IZoomable
    {
        int ZoomFactor { get; set; }
        bool CanZoomIn { get; }
        bool CanZoomOut { get; }
        void ZoomIn();
        void ZoomOut();
    }
}
