/*
 * User profile enums for the FyberPlugin namespace: gender, ethnicity, education, marital status,
 * sexual orientation and connection type.
 */
namespace FyberPlugin
{
	/// <summary>
	/// This is separate from Analytics.UserGender, which has different members and explicit values.
	/// </summary>
	public enum UserGender {
		male,
		female,
		other
	}

	public enum UserEthnicity {
		asian,
		black,
		hispanic,
		indian,
		middle_eastern,
		native_american,
		pacific_islander,
		white,
		other
	}

	public enum UserEducation {
		other,
		none,
		high_school,
		in_college,
		some_college,
		associates,
		bachelors,
		masters,
		doctorate
	}

	public enum UserMaritalStatus {
		single,
		relationship,
		married,
		divorced,
		engaged
	}

	public enum UserSexualOrientation {
		straight,
		bisexual,
		gay,
		unknown
	}

	public enum UserConnection {
		wifi,
		three_g
	}
}
