/// <summary>
/// The transport screen layout chosen at launch: Old (sprite buttons, revenue every second) or New
/// (cards with trips).
/// </summary>
public enum TransportVersion
{
    Old,
    New
}
