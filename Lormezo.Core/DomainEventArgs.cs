/*
 * Event data carrying an id, a title and an arbitrary tag, fixed at construction in readonly
 * fields.
 */
using System;

namespace Lormezo.Core
{
	/// <summary>
	/// DomainEventArgs
	/// </summary>
  public class DomainEventArgs:EventArgs
  {
	  public readonly string Id;
	  public readonly string Title;
	  public readonly object Tag;
    
	  public DomainEventArgs(string id, string title, object tag)
	  {
		  this.Title=title;
		  this.Id=id;
		  this.Tag=tag;
	  }
    
  }
}
