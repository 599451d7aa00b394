namespace teacher.module.Models
{
    /// <summary>
    /// Body of the order request when a promo code is given.
    /// </summary>
    public class LicenseStr
    {
        public string deviceId;
        public string promo;

        public LicenseStr(string deviceId, string promo)
        {
            this.deviceId = deviceId;
            this.promo = promo;
        }
    }
}
