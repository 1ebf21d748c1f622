/// <summary>
/// A plain holder for the fields of a payment request: product id, name, description, price,
/// quantity and coin count, server and role identity, role level, notify URL, VIP value and an
/// extension string. The constructor copies each argument into the field of the same name, with no
/// checks or conversions.
/// </summary>
public class U8PayParams
{
    public string productId;
    public string productName;
    public string productDesc;
    public int price;
    public int buyNum;
    public int coinNum;
    public string serverId;
    public string serverName;
    public string roleId;
    public string roleName;
    public int roleLevel;
    public string payNotifyUrl;
    public string vip;
    public string extension;

    public U8PayParams(string productId, string productName, string productDesc, int price, int buyNum, int coinNum,
        string serverId, string serverName, string roleId, string roleName, int roleLevel, string payNotifyUrl, string vip, string extension)
    {
        this.productId = productId;
        this.productName = productName;
        this.productDesc = productDesc;
        this.price = price;
        this.buyNum = buyNum;
        this.coinNum = coinNum;
        this.serverId = serverId;
        this.serverName = serverName;
        this.roleId = roleId;
        this.roleName = roleName;
        this.roleLevel = roleLevel;
        this.payNotifyUrl = payNotifyUrl;
        this.vip = vip;
        this.extension = extension;
    }
}
