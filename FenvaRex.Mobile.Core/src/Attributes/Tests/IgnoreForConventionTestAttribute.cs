/*
 * Marker attribute with no members and no declared usage restrictions.
 */
using System;

namespace FenvaRex.Mobile.Core.Attributes.Tests
{
    public class IgnoreForConventionTestAttribute : Attribute
    {
    }
}
