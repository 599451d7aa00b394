namespace Xamarin.CommunityToolkit.Initializer
{
     /// <summary>
     /// The init caller. Do not use directly
     /// </summary>
     sealed class XCTInitCaller
     {
         /// <summary>
         /// Calls the init.
         /// </summary>
         public void CallInit ()
         {
            // Delegates entirely to the Community Toolkit's own initializer.
            Xamarin.CommunityToolkit.Helpers.XCT.Init();
         }
     }
}
