/*
 * One-way binding that sets a UILabel's text and then resizes the label to fit it, registered as
 * "ResizingText".
 */
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using UIKit;

namespace FenvaRex.Mobile.iOS.Bindings
{
    public class UILabelSizeToFitBinding : MvxTargetBinding<UILabel, string>
    {        
        public UILabelSizeToFitBinding(UILabel target)
            : base(target)
        {
        }

        protected override void SetValue(string value)
        {
            Target.Text = value;
            // SizeToFit must follow the text assignment, because it measures the text currently in
            // the label.
            Target.SizeToFit();
        }        

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {   
            registry.RegisterFactory(new MvxCustomBindingFactory<UILabel>("ResizingText", view => new UILabelSizeToFitBinding(view)));
        }
    }
}
