/*
 * Pairs one shop row with one goods code row. param, data, _shopItemInfo and m_ShopData return a
 * reference to shop, while limit, _itemInfo and iap return a reference to goodsCode.
 */
namespace Common
{
    public class ShopInfo
    {
        public game.tbl_shop shop = new game.tbl_shop();
        public game.tbl_shop_goods_code goodsCode = new game.tbl_shop_goods_code();
        public ref game.tbl_shop param { get { return ref shop; } }
        public ref game.tbl_shop_goods_code limit { get { return ref goodsCode; } }
        public ref game.tbl_shop data { get { return ref shop; } }
        public ref game.tbl_shop _shopItemInfo { get { return ref shop; } }
        public ref game.tbl_shop m_ShopData { get { return ref shop; } }
        public ref game.tbl_shop_goods_code _itemInfo { get { return ref goodsCode; } }
        public ref game.tbl_shop_goods_code iap { get { return ref goodsCode; } }
    }
}
