/// <summary>
/// Two modes: a listener is either not required or required.
/// </summary>
public enum MessengerMode
{
    DONT_REQUIRE_LISTENER,
    REQUIRE_LISTENER
}
