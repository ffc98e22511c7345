/*
 * Holds a deleted item's uid, code and count; item_id aliases itemUid by reference.
 */
namespace Common
{
    public class DeletedItem
    {
        public long itemUid;
        public uint itemCode;
        public ref long item_id { get { return ref itemUid; } }
        public uint count;
    }
}
