/// <summary>
/// The ghost's own script in story mode; she behaves there as in the timed mode.
/// </summary>
[System.Serializable]
public class MyrtleEXTENDED : Myrtle
{
}
