/*
 * Draws a colored underline at the bottom of any view by adding a tagged layer to its background
 * drawable. The first bind wraps the existing background, if any, in a LayerDrawable and appends a
 * one-dp shape layer marked with a fixed id. Later binds find that layer by id and only change its
 * paint color.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using FenvaRex.Mobile.Droid.Bindings.Base;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace FenvaRex.Mobile.Droid.Bindings;

public class UnderlineColorBinding : CiAndroidTargetBinding
{
    public const string BindingName = "UnderlineColor";

    private const int UnderlineHeightDp = 1;
    /// <summary>
    /// Marks the underline layer so later updates can find it; its value just has to differ from
    /// the ids of other layers in the background.
    /// </summary>
    private const int UnderlineDrawableLayerId = int.MaxValue;
    private readonly View _view;

    public UnderlineColorBinding(View view) : base(view)
    {
        _view = view;
    }

    public override Type TargetValueType => typeof(Color);
    public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

    protected override void SetValueImpl(object target, object value)
    {
        if (!(value is Color underlineColor))
            return;

        var oldDrawable = _view.Background;

        // An existing LayerDrawable is reused. If it already has the underline layer, only the
        // color changes; otherwise a new underline layer is appended to it.
        if (oldDrawable is LayerDrawable layerDrawable)
        {
            if (layerDrawable.FindDrawableByLayerId(UnderlineDrawableLayerId) is ShapeDrawable underlineDrawable)
            {
                underlineDrawable.Paint.Color = underlineColor;
            }
            else
            {
                var newDrawable = CreateUnderlineDrawable(underlineColor);
                var index = layerDrawable.AddLayer(newDrawable);
                SetUnderlineLayerProperties(layerDrawable, index);
            }
        }
        else
        {
            var newDrawable = CreateUnderlineDrawable(underlineColor);

            // Without a layered background, the old background keeps index 0 and the underline
            // takes index 1. With no background at all, the underline sits alone at index 0.
            var underlineLayerDrawable = new LayerDrawable(new Drawable[0]);
            var index = 0;
            if (oldDrawable != null)
            {
                underlineLayerDrawable.AddLayer(oldDrawable);
                index++;
            }

            underlineLayerDrawable.AddLayer(newDrawable);
            SetUnderlineLayerProperties(underlineLayerDrawable, index);
            oldDrawable = underlineLayerDrawable;
        }

        // Assigned in both branches; when the existing layer was only recolored, this sets the
        // same drawable again.
        _view.Background = oldDrawable;
    }

    public static void Register(IMvxTargetBindingFactoryRegistry registry)
    {
        registry.RegisterFactory(new MvxCustomBindingFactory<View>(BindingName,
            view => new UnderlineColorBinding(view)));
    }

    /// <summary>
    /// Bottom gravity with the shape's small intrinsic height keeps the layer a thin strip along
    /// the bottom edge instead of filling the view.
    /// </summary>
    private static void SetUnderlineLayerProperties(LayerDrawable layerDrawable, int index)
    {
        layerDrawable.SetLayerGravity(index, GravityFlags.Bottom);
        layerDrawable.SetId(index, UnderlineDrawableLayerId);
    }

    private static Drawable CreateUnderlineDrawable(Color color)
    {
        var newDrawable = new ShapeDrawable();
        // The height is converted from dp to pixels with the application context, so it is the
        // same across screen densities.
        newDrawable.SetIntrinsicHeight(Android.App.Application.Context.DpToPx(UnderlineHeightDp));
        newDrawable.Paint.Color = color;
        return newDrawable;
    }
}
