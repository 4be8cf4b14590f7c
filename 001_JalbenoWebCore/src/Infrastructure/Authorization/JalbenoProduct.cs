namespace Jalbeno.WebCore.Infrastructure.Authorization
{
    /// <summary>
    /// Licensed products. A user holds a product's licence when the data service grants the role
    /// of the same name as the member.
    /// </summary>
    public enum JalbenoProduct
    {
        theaMaskWeb,
        theaContactWeb,
        theaOrchesterWeb,
        theaDispoWeb,
        theaPersoWeb,
        velmetraDispoWeb,
        velmetraPersoWeb
    }
}
