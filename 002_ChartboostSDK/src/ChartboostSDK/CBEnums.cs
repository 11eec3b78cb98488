namespace ChartboostSDK {
	using System;


	#region Clicking

	/**
	 * Clicking / interacting with an Ad causes windows to open into which user
	 * interactions are recorded. Configure the behavior of the status bar
	 * (time/carrier/signal) in those windows.
	 */
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Implicit values: Ignore 0, RespectButtons 1, Respect 2.
		/// </summary>
		Ignore = 0, 	// Whatever the user has configured
		RespectButtons, // Allow users to configure status bar, hide in our window when all non-functional.
						// If the status bar is hidden, show it when they go back to our app.
		Respect,		// Hide in our windows only - do not allow users to show it
	};

	// Possible errors when clicking
	public enum CBClickError
	{
		/// <summary>
		/// Implicit values run 0 to 3 in this order.
		/// </summary>
		UriInvalid = 0, 	  // The passed URI string cannot be used to construct an NSURL
		UriUnrecognized, 	  // The URL is not recognized by the OS
		AgeGateFailure, 	  // The user did not pass the age gate
		Internal 			  // Any other error (SKStoreProductViewController failed to load)
	}

	#endregion

	#region Levels

	/* Levels are tracked as integers, but are not sequentially indexed.
	 * For example "1" is a valid level. When posting to charboost the method used for
	 * vending the Level object is supplied as an Enum. Two of the enums support
	 * the addition of a multiplier for uniqueness: CHARACTER_LEVEL and OTHER_SEQUENTIAL
	 */
	public enum CBLevelType {
		/// <summary>
		/// Values start at 1 with no 0 member, so default(CBLevelType) names no level.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,	// Requires a multiplier
		OTHER_SEQUENTIAL = 4,	// Requires a multiplier
		OTHER_NONSEQUENTIAL = 5
	};

	#endregion
}
