/*
 * One-way binding that renders a bound HTML string into a UILabel's attributed text, registered
 * under BindingFields.HtmlText. The platform HTML importer parses the markup, then the label's own
 * text color and font are laid over the result. The label's frame height is then set to fit the
 * text at its current width. Exceptions during this work are logged rather than thrown.
 */
using MvvmCross.Binding.Bindings.Target;
using UIKit;
using MvvmCross.Binding.Bindings.Target.Construction;
using Foundation;
using CoreGraphics;
using System;
using FenvaRex.Mobile.Infrastructure.Constants;
using Microsoft.Extensions.Logging;
using FenvaRex.Mobile.Infrastructure.Logging;

namespace FenvaRex.Mobile.iOS.Bindings
{
	public class UILabelHtmlTextBinding : MvxTargetBinding<UILabel, string>
    {        
        public UILabelHtmlTextBinding(UILabel target)
            : base(target)
        {
        }

        protected override void SetValue(string value)
        {
			if (Target == null)
			{
				return;
			}


            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    NSError error = null;
                    NSMutableAttributedString attributedText = new NSMutableAttributedString(
                        new NSString(value), new NSAttributedStringDocumentAttributes()
                        {
                            DocumentType = NSDocumentType.HTML,
							StringEncoding = NSStringEncoding.Unicode,
                        },
                        ref error
                    );

					// HTML parser sometimes sets all text to black, overriding our appearance wishes.
					// Set typography specified by appearance to final result.
					NSObject foreground = null;
					// The callback overwrites foreground for each run reported, so it ends with
					// the value from the last run. The label's TextColor is added over the whole
					// text only when that value is null.
					attributedText.EnumerateAttribute(UIStringAttributeKey.ForegroundColor, 
													  new NSRange(0,(int)attributedText.Length),
													  NSAttributedStringEnumeration.None, 
													  (NSObject attributeValue, NSRange range, ref bool stop) =>  { foreground = attributeValue; });

					if(foreground == null)
					{
						attributedText.AddAttribute(UIStringAttributeKey.ForegroundColor, Target.TextColor, new NSRange(0,(int)attributedText.Length));
					}

					// Force font size and family name
					// Unfortunately the attributedText fails to contain font property, so we can't extract typography from appearance and just apply that.
					attributedText.AddAttribute(UIStringAttributeKey.Font, 
												Target.Font.WithSize(Target.Font.PointSize), 
												new NSRange(0,(int)attributedText.Length));


                    Target.AttributedText = attributedText;
                    CGRect frame = Target.Frame;
                    // Height is measured at the label's current width with unbounded height, so
                    // the frame grows or shrinks to the wrapped text. Width and origin are kept.
                    frame.Height = attributedText.GetBoundingRect(new CGSize(frame.Width, float.MaxValue),
                        NSStringDrawingOptions.UsesLineFragmentOrigin | NSStringDrawingOptions.UsesFontLeading, null).Height;
                    Target.Frame = frame;
                }
                catch (Exception ex)
                {
                    // Errors are logged under the XmlParser source and swallowed, so a bad value
                    // does not propagate to the binding engine.
                    LoggerService.Error(LogSource.XmlParser, ex);
                }
            }
            else
            {
                // Null or empty input clears the label with an empty attributed string instead of
                // parsing.
                Target.AttributedText = new NSMutableAttributedString();
            }
        }        

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {   
            registry.RegisterFactory(new MvxCustomBindingFactory<UILabel>(BindingFields.HtmlText, view => new UILabelHtmlTextBinding(view)));
        }
    }
}
