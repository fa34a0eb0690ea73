/*
 * Gives every derived NLog target the shared layout template; a layout assigned from configuration
 * is never returned by the getter.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Constants;
using NLog.Targets;

namespace FenvaRex.Mobile.Core.Config.NLog.Abstractions
{
    public abstract class TargetWithLayoutBase : TargetWithLayout
    {
        public override global::NLog.Layouts.Layout Layout { [MethodImpl(MethodImplOptions.NoInlining)] get => NLogConstants.LayoutTemplate; }
    }
}
