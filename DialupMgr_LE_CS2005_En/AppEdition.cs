/*
 * Groups the edition names as string constants; the struct holds no instance data.
 */
namespace DialupMgr
{
	public struct AppEdition
	{
		public const string LightEdition = "Light Edition";
		public const string StandardEdition = "Standard Edition";
		public const string ProfessionalEdition = "Professional Edition";
	}
}
