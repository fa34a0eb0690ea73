/*
 * Adds spotlight targets to a SpotlightBuilder from Android views. Each view must implement
 * ISpotlightPOHolder, and the kind in its SpotlightPO picks a circular or rectangular target
 * builder, which is fed with the view's bounds in the root view. A view with zero or negative
 * width or height produces no target, and the reason is logged as fatal together with the
 * spotlight's title and description.
 */
using System;
using System.Linq;
using System.Text;
using Android.Graphics;
using Android.Views;
using FenvaRex.Mobile.Core.Schemes.Common;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Core.Spotlight.Builders.SpotlightBuilders;
using FenvaRex.Mobile.Core.Spotlight.Builders.TargetBuilders;
using FenvaRex.Mobile.Core.Spotlight.Builders.TargetBuilders.Abstractions;
using FenvaRex.Mobile.Core.Spotlight.Targets;
using FenvaRex.Mobile.Core.Spotlight.Targets.Abstractions;
using FenvaRex.Mobile.Core.Spotlight.Targets.Interfaces;
using SOLRIRO.FenvaRex.Common.Exceptions;
using CiRect = FenvaRex.Mobile.Core.Schemes.Common.CiRect;
using View = Android.Views.View;

namespace FenvaRex.Mobile.Droid.Extensions.SpotlightBuilderExtensions
{
    public static class SpotlightBuilderExtensions
    {
        public static SpotlightBuilder AddTargets(this SpotlightBuilder builder,
            params View[] views)
        {
            // Targets are created in the order the views were passed, and all are built before any
            // is added to the builder.
            var targetsArray = views.Select(CreateTarget)
                .ToArray();

            builder.AddTargets(targetsArray);

            return builder;
        }

        private static ISpotlightTarget CreateTarget(View view)
        {
            var holder = view as ISpotlightPOHolder;

            // A view without the interface throws, which aborts the whole AddTargets call.
            if (view is not ISpotlightPOHolder)
            {
                throw CiException<ArgumentException>.WithMessage("view has to implement ISpotlightPOHolder");
            }

            // Only CIRCULAR selects the circular builder, and every other kind gets a rectangular
            // target.
            return holder.SpotlightPO.SpotlightKind != FenvaRex.Mobile.Core.Enums.Spotlight.SpotlightKind.CIRCULAR
                ? CreateRectangularTarget(view)
                : CreateCircularTarget(view);
        }

        private static SpotlightTarget CreateCircularTarget(View view)
        {
            // The bounds are taken relative to the root view.
            var ciRect = view.ToCiRectInRoot();

            // A rejected view gives a null target rather than an exception.
            if (!CanCreateTarget(ciRect, view))
            {
                return null;
            }
            
            var result = new CircularTargetBuilder()
                .SetTargetFromView(ciRect, view as ISpotlightPOHolder)
                .Build();

            return result;
        }

        private static SpotlightTarget CreateRectangularTarget(View view)
        {
            var ciRect = view.ToCiRectInRoot();

            if (!CanCreateTarget(ciRect, view))
            {
                return null;
            }
            
            var result = new RectangularTargetBuilder()
                .SetTargetFromView(ciRect, view as ISpotlightPOHolder)
                .Build();

            return result;
        }

        private static bool CanCreateTarget(CiRect ciRect, View view)
        {
            // Both sides must be positive, so a view measured as 120x0 is rejected.
            if (ciRect.Height > 0 && ciRect.Width > 0)
            {
                return true;
            }

            var messageBuilder = new StringBuilder();

            messageBuilder.Append($"Spotlight's target cannot be created because ");
            // The view's type name and raw size go into the message so the failing view can be
            // found in the logs.
            messageBuilder.Append($"{view.GetType().Name} has invalid dimensions: {view.Width}x{view.Height}.");

            if (view is ISpotlightPOHolder spotlightPOHolder)
            {
                var poDebugProperties = spotlightPOHolder.SpotlightPO;

                if (poDebugProperties is not null)
                {
                    messageBuilder.AppendLine();
                    messageBuilder.AppendLine($"Spotlight's Title: {poDebugProperties.Title}");
                    messageBuilder.AppendLine($"Spotlight's Description: {poDebugProperties.Description}");
                }
            }

            // The exception is built only to carry the message into the log, and it is never
            // thrown.
            var ex = CiException<ArgumentException>.WithMessage(messageBuilder.ToString());
            
            AnotarLogger.FatalException("Method: 'Boolean CanCreateTarget(CiRect, View)'. Line: ~85. " + ex.Message, ex);

            return false;
        }

        private static NLog.Logger AnotarLogger = NLog.LogManager.GetLogger("FenvaRex.Mobile.Droid.Extensions.SpotlightBuilderExtensions.SpotlightBuilderExtensions");
    }
}
