/// <summary>
/// Two app variants, valued 0 and 1 in declaration order.
/// </summary>
public enum AppType
{
    GooglePlay_iOsFree,
    Amazon_iOsFull
}
