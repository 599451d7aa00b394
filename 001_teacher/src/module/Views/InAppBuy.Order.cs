/*
 * Holds the data types nested in the InAppBuy page. Order is a view model whose email, promo,
 * price and status setters raise property-change notifications, and Save persists it through
 * Prefs. OrderDetails and OrderResponse are plain field containers with no behaviour.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using System;
using teacher.Services;
using teacher.module.Models;
using teacher.module.Services;
using teacher.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    public partial class InAppBuy : BaseContentPage
    {
        public class Order : BaseViewModel
        {
            public int id;
            public string session;
            public long dateSaved;

            /// <summary>
            /// Newtonsoft reads and writes the private m_ backing fields, so saved JSON carries m_
            /// names. The public wrappers are ignored, which keeps each value from being written
            /// twice.
            /// </summary>
            [JsonProperty]
            private string m_email;
            [JsonIgnore]
            public string email { get => m_email; set { m_email = value; OnPropertyChanged(); } }

            [JsonProperty]
            private string m_promo;
            [JsonIgnore]
            public string promo { get => m_promo; set { m_promo = value; OnPropertyChanged(); } }

            [JsonProperty]
            private string m_initialPrice;
            [JsonIgnore]
            public string initialPrice { get => m_initialPrice; set { m_initialPrice = value; OnPropertyChanged(); } }

            [JsonProperty]
            private string m_price;
            [JsonIgnore]
            public string price { get => m_price; set { m_price = value; OnPropertyChanged(); } }

            [JsonProperty]
            private OrderStatus m_status;
            [JsonIgnore]
            public OrderStatus status { get => m_status; set { m_status = value; OnPropertyChanged(); } }

            /// <summary>
            /// As a plain field, details is serialized with the order, but replacing it raises no
            /// change notification.
            /// </summary>
            public OrderDetails details;

            public Order(BaseContentPage content) : base(content) 
            {
                // Records local time in ticks when the order is constructed.
                dateSaved = DateTime.Now.Ticks;
            }

            /// <summary>
            /// Passes the whole order, details included, to Prefs under a fixed key.
            /// </summary>
            public void Save() => Prefs.Save(this, "199");
        }

        public class OrderDetails
        {
            public int id;
            public string session;
            public string initialPrice;
            public string price;
            public bool success;
            public string errorMsg;

            // The details reply: r marks a trial, d is the offer text, a special offer unless s
            // is false.
            public bool? r;
            public bool? s;
            public string d;
        }

        /// <summary>
        /// Private to InAppBuy, so only the page's own code can use it.
        /// </summary>
        private class OrderResponse
        {
            public int id;
            public string price;
            public string initialPrice;
            public string token;
        }
    }
}
