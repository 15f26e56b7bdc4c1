/*
 * Event data for Domain's term events: an id, a title and an arbitrary tag, readonly once
 * constructed.
 */
using System;

namespace Lormezo.Core
{
	/// <summary>
	/// TermEventArgs
	/// </summary>
  public class TermEventArgs:EventArgs
  {
    public readonly String Id;
    public readonly String Title;
    public readonly Object Tag;
    
    public TermEventArgs(String id, String title, Object tag)
    {
      this.Title=title;
      this.Id=id;
      this.Tag=tag;
    }
    
  }
}
