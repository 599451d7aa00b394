/*
 * Order lifecycle states, numbered 0 (Initial) through 4 (Accepted) by declaration order.
 */
namespace teacher.module.Models
{
    public enum OrderStatus
    {
        Initial,
        OrderCreated,
        SentToPay,
        Paid,
        Accepted
    }


}
