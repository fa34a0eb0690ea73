/*
 * Pairs display text with the action to run when that text is tapped; both are fixed at
 * construction.
 */
using System;

namespace FenvaRex.Mobile.Core.Models
{
    public class Hyperlink
    {
        public Hyperlink(string text, Action linkTapped)
        {
            Text = text;
            LinkTapped = linkTapped;
        }

        public string Text { get; }
        public Action LinkTapped { get; }
    }
}
