/*
 * Declares an empty response interface that asks nothing of its implementers.
 */
namespace Game_Res
{
	public interface RmiInterface
	{
	}
}
