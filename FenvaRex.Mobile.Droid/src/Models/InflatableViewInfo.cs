/*
 * Tree node that describes a layout resource to inflate into a container resource, with an index
 * that defaults to -1. Children starts empty, and View is settable, while the ids and index are
 * fixed at construction.
 */
using System.Collections.Generic;
using Android.Views;

namespace FenvaRex.Mobile.Droid.Models;

public class InflatableViewInfo
{
    public InflatableViewInfo(int viewLayoutId, int viewContainerResourceId, int index = -1)
    {
        ViewLayoutId = viewLayoutId;
        ViewContainerResourceId = viewContainerResourceId;
        Index = index;
    }

    public IList<InflatableViewInfo> Children { get; } = new List<InflatableViewInfo>();
    public int ViewLayoutId { get; }
    public int ViewContainerResourceId { get; }
    public View View { get; set; }
    public int Index { get; }
}
