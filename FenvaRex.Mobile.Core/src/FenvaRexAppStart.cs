/*
 * Starts the app through MvvmCross's MvxAppStart and adds no behaviour of its own.
 */
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core
{
    public class FenvaRexAppStart : MvxAppStart
    {
    }
}
