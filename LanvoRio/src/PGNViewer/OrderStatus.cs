/*
 * Ascending or descending order, with ASC as 0 and DESC as 1.
 */
namespace LanvoRio.PGNViewer
{
	public enum OrderStatus
	{
		ASC,
		DESC
	} ;
}
