/*
 * Holds the paragraph and inline styles taken from a project template so they can be reapplied to
 * another document; both lists start empty, never null.
 */
using System.Collections.Generic;
using Lormezo.Core;
using TXTextControl;
using log4net;
using lormeZo.Service.Contracts.Data;

namespace Lormezo.TextControlUtilities
{
    public class TemplateStyles
    {
        public List<ParagraphStyle> ParagraphStyles { get; set; }
        public List<InlineStyle> InlineStyles { get; set; }

        public TemplateStyles()
        {
            ParagraphStyles = new List<ParagraphStyle>();
            InlineStyles = new List<InlineStyle>();
        }
    }
}
