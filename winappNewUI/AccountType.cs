/*
 * The two account kinds an Options object holds: User and Administrator.
 */
namespace winappNewUI
{
	public enum AccountType
	{
		User,
		Administrator
	}
}
