/*
 * Shows a page that binds its question text and image to itself and loads a web view from the
 * ApiManager SuggestComment address. After each successful navigation, it either closes the page
 * if the URL contains registerResult, or runs localStorage lookups in the web view keyed by the
 * package name, a converted configuration name, the question id and a fixed key.
 */
using System;
using Acr.UserDialogs;
using teacher.Services;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;
namespace teacher.module.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuggestComment : BaseContentPage
    {
	    /// <summary>
	    /// Used only as a localStorage key once navigation succeeds.
	    /// </summary>
	    string questionId;
	    string _questionText;
	    public string questionText
	    {
		    get => _questionText;
		    set
		    {
			    _questionText = value;
			    OnPropertyChanged("questionText");
		    }
	    }
	    
	    ImageSource _imageSource;
	    public ImageSource imageSource
	    {
		    get => _imageSource;
		    set
		    {
			    _imageSource = value;
			    OnPropertyChanged("imageSource");
		    }
	    }
	    
        public SuggestComment(string questionId, string text, ImageSource img)
        {
            this.InitializeComponent();
            this.questionId = questionId;
            this.questionText = text;
            this.imageSource = img;
            // Binding to the page itself lets the XAML read questionText and imageSource, whose
            // setters raise change notifications.
            this.BindingContext = this;
            this.webView.Source = teacher.module.Services.ApiManager.SuggestComment;
        }

        string FixEncoding(string c)
        {
	        //checking if the string is empty, returning the same if empty
	        if (string.IsNullOrEmpty(c)) 
	        {
		        return c;
	        }
	        //getting the encodings that we need, to convert from one to the other
	        System.Text.Encoding utf8 = System.Text.Encoding.GetEncoding("UTF-8");
	        System.Text.Encoding iso = System.Text.Encoding.GetEncoding("ISO-8859-1");
			
	        byte[] isoBytes = iso.GetBytes(c);

	        // Decoding these UTF-8 bytes gives the same text as decoding the Latin-1 bytes
	        // directly, so ISO-8859-1 characters such as "é" survive and others come back as the
	        // encoder's fallback character.
	        byte[] utfBytes = System.Text.Encoding.Convert(iso, utf8, isoBytes);
	        
	        //return bytes in utf8 encoding
	        return utf8.GetString(utfBytes);
        }
	    
	    async void WebView_Navigated(object sender, WebNavigatedEventArgs args)
	    {
	    	try{
				if(args.Result == WebNavigationResult.Success){
	
						//if registerResult event - this.Close();
	                if(args.Url.Contains("registerResult")){
						this.Close(sender,args);
						return;
					}
					
					await webView.EvaluateJavaScriptAsync("localStorage['__" + AppInfo.PackageName + "._sa_key__']");
					
					await webView.EvaluateJavaScriptAsync(
						"localStorage['__" + FixEncoding(DependencyService.Get<MockDataStore>().config.cfg.dbInternalName) + "._exif_info__']");
					
					await webView.EvaluateJavaScriptAsync("localStorage['" + this.questionId + "']");
					
					await webView.EvaluateJavaScriptAsync("localStorage['_sa_t']");
				}
	    	}catch(Exception e){
	    	}

	    }
	    
	    private void Close(Object sender, EventArgs e){			
			// Pops only when the check reports this page on top of the modal stack; otherwise
			// nothing happens.
			if (((teacher.Services.ClientExtensions.isTopModalStack(this)))){			
				Application.Current.MainPage.Navigation.PopModalAsync();					
			} 
	    }
    }
}
