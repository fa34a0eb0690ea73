/*
 * Attribute for classes only that stores a title string given at construction and exposes it
 * read-only as Title.
 */
using System;

namespace FenvaRex.Mobile.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TitleTextAttribute : Attribute
    {
        private readonly string _title;


        public TitleTextAttribute(string title)
        {
            _title = title;
        }


        public string Title => _title;
    }
}
