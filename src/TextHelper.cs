/// <summary>
/// Two enums, one for language codes and one for text style kinds; Languages starts at EN with the
/// value zero.
/// </summary>
public enum Languages
{
    EN,
    RU,
    AL,
    AR,
    CN,
    DE,
    DK,
    ES,
    FL,
    FR,
    ID,
    IL,
    IN,
    IT,
    JP,
    KR,
    MY,
    NL,
    PH,
    PL,
    PT,
    RO,
    SE,
    TH,
    TR,
    UA,
    VN
}

public enum TextStyleType
{
    TitleBig,
    TitleContent,
    Text,
    Button,
    BigContent,
    BigButton,
}
