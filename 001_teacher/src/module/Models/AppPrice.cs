/*
 * Holds a base price and a discounted price, both kept as strings.
 */
namespace teacher.module.Models
{
    public class AppPrice
    {
        public string basePrice;
        public string discontPrice;
    }
}
