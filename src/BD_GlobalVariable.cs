// Shared state of the bus games (BD_*), kept across their scenes.
public static class BD_GlobalVariable
{
	// Passenger sets for BD_A2: the first seven board in order (stops 1-3, then 5-8), the eighth names
	// the one who gets off at stop 4 (one of the first three). The seventh to board, the last one
	// left on the bus, is 1, 2, 5 or 6: the ids BD_A3 knows how to seat as the one to act on.
	private static string[][] busInCustomers = {
		new string[] {"1", "3", "4", "2", "7", "5", "6", "3"},
		new string[] {"2", "4", "7", "3", "6", "1", "5", "4"},
		new string[] {"3", "5", "1", "6", "4", "7", "2", "5"},
		new string[] {"4", "6", "2", "5", "3", "7", "1", "2"},
		new string[] {"5", "7", "1", "4", "2", "3", "6", "7"},
	};

	public static int customerArrayId = 1;
	public static bool isReadyToTerminal = false;
	// The six on the bus when BD_A2 hands over to BD_A3, in boarding order.
	public static string[] customerForA3 = new string[6];
	public static int busId = 1;
	public static int customerArrayIdForC2 = 1;
	public static int round_C2 = 0;
	public static bool isHasGoneToC3 = false;
	public static bool showBusTiminalForC3 = false;
	public static bool c2Complete = false;

	public static string[] GetBusInCustomerArray()
	{
		return busInCustomers[customerArrayId - 1];
	}
}
