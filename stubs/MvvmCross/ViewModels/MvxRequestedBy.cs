// Stand-in for MvvmCross's MvxRequestedBy: who asked for a view model to show (the user, or code).
namespace MvvmCross.ViewModels
{
    public class MvxRequestedBy
    {
        public static readonly MvxRequestedBy Unknown = new MvxRequestedBy(nameof(Unknown));
        public static readonly MvxRequestedBy UserAction = new MvxRequestedBy(nameof(UserAction));

        public MvxRequestedBy(string type)
        {
            Type = type;
        }

        public string Type { get; }
    }
}
