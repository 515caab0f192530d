/*
 * Mutable two-value struct with public fields, copied whole on assignment.
 */
namespace LanvoRio.PGNViewer
{
	public struct Pair<T1, T2>
	{
		public T1 first;
		public T2 second;
	} ;
}
