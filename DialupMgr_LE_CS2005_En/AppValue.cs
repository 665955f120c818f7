namespace DialupMgr
{
	public struct AppValue
	{
#if LightEdition
		public const string EditionName = AppEdition.LightEdition;
#else
		public const string EditionName = AppEdition.StandardEdition;
#endif
	}
}
