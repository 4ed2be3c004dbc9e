/*
 * Entry point that hands the host a factory creating the App.
 */
namespace MobileContacts
{
    public static class Program
    {
        static void Main(string[] args)
        {
            Windows.UI.Xaml.Application.Start((p) => new App());
        }
    }
}
