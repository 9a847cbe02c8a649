/*
 * Analytics enums for log verbosity, the outcome of recording an event, and user gender.
 */
namespace Analytics
{
public enum LogLevel{
	None,			
	CriticalOnly,	
	Debug,			
	All				
}

public enum EventRecordStatus
{
	Failed,
	Recorded,
	UniqueCountExceeded,
	ParamsCountExceeded,
	LogCountExceeded,
	LoggingDelayed
};

public enum UserGender
{
	None = 0,
	Male = 1,
	/// <summary>
	/// Female takes the next value, 2.
	/// </summary>
	Female
};

}
