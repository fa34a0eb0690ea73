/*
 * Creates fragments by Java class name through the FragmentManager's factory, and removes every
 * attached fragment in one transaction.
 */
using AndroidX.Fragment.App;
using FenvaRex.Mobile.Droid.Adapters.Base;
using Java.Lang;
using MvvmCross.Platforms.Android.Views;

namespace FenvaRex.Mobile.Droid.Extensions.FragmentManagerExtensions
{
    public static class FragmentManagerExtensions
    {
        public static Fragment Instantiate(this FragmentManager fragmentManager, string fragmentName)
            => fragmentManager.FragmentFactory.Instantiate(ClassLoader.SystemClassLoader,
                fragmentName);

        /// <summary>
        /// The class name comes from the fragment info's FragmentType, so both overloads share one
        /// factory path using the system class loader.
        /// </summary>
        public static Fragment Instantiate(this FragmentManager fragmentManager, CiViewPagerFragmentInfo fragmentInfo)
            => fragmentManager.FragmentFactory.Instantiate(ClassLoader.SystemClassLoader,
                fragmentInfo.FragmentType.FragmentJavaName());

        public static void Clear(this FragmentManager fragmentManager)
        {
            var transaction = fragmentManager.BeginTransaction();
            var fragments = fragmentManager.Fragments;
            
            foreach (var fragment in fragments)
            {
                transaction.Remove(fragment);
            }
            
            // All removals are committed together, and with no fragments an empty transaction is
            // still committed.
            transaction.Commit();
        }
    }
}
