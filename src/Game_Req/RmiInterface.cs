/*
 * Declares an empty request interface that asks nothing of its implementers.
 */
namespace Game_Req
{
	public interface RmiInterface
	{
	}
}
