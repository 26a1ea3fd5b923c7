/// <summary>
/// These are the currency kinds; GetMoneyRoot writes Coin counts to its coin text and any other
/// kind to its ingot text.
/// </summary>
public enum CurrencyType
{
    Coin,
    Ignots,
}
