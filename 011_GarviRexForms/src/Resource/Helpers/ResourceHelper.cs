using Xamarin.Forms;

namespace GarviRex.Forms.Resource.Helpers;

public static class ResourceHelper
{
    //Get resource, usefull when you are calling from a model or a control
    public static T Get<T>(string resource)
    {
        //Code for when the device is in the app so we can have an instance of Forms
        if (Application.Current != null)
        {
            // Inside the running app, resources come from the application dictionary.
            Application.Current.Resources.TryGetValue(resource, out var uresult);
            // A missing key leaves uresult null, so reference types come back null.
            return (T) uresult;
        }
        // With no Application instance, a new Styles dictionary is built on every call.
        new Styles().TryGetValue(resource, out var sresult);
        return (T) sresult;
    }
}
