namespace FenvaRex.Mobile.UITests.Backdoors.Droid {
    public class Resource : _Microsoft.Android.Resource.Designer.Resource {
        
        public Resource() {
        }
    }
}
