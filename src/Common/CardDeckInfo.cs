/*
 * Groups a card deck row with its cards and buffs; several ref properties alias the deck and card
 * list fields.
 */
using System.Collections.Generic;

namespace Common
{
    public class CardDeckInfo
    {
        public account.tbl_card_deck deck = new account.tbl_card_deck();
        public List<account.tbl_card> cards = new List<account.tbl_card>();
        public ref List<account.tbl_card> card_lists { get { return ref cards; } }
        public ref List<account.tbl_card> list_card { get { return ref cards; } }
        /// <summary>
        /// Each read builds a new deck from deck.Clone, whose card_inventory_ids and buffs are
        /// fresh id lists taken from the current cards and buff_lists.
        /// </summary>
        public account.tbl_card_deck activeLineUp { get { account.tbl_card_deck d = deck.Clone(); d.card_inventory_ids = cards.ConvertAll(c => c.id); d.buffs = buff_lists.ConvertAll(b => b.card_deck_buff_id); return d; } }
        public ref account.tbl_card_deck card_deck { get { return ref deck; } }
        public List<account.tbl_card_deck_buff> buff_lists = new List<account.tbl_card_deck_buff>();
    }
}
