/*
 * Round-trip tests for the generated RMI classes. Each test has a Sender write one call into a
 * Message that a local Host keeps. Deliver then reads the leading RMI id and hands the rest to the
 * matching Receiver. The Receiver's handler is a DispatchProxy that records the method name and
 * arguments, so a test can check which call arrived and what its fields hold afterwards. The last
 * test checks that every receiver rejects ids just outside its range and leaves the message
 * unread.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

namespace Game.Tests
{
	public class ProtocolTests
	{
		// Stands where the web client would: attaches senders and keeps the message each one sends.
		class Host : Api.IRmiHost
		{
			/// <summary>
			/// Holds the message from the most recent Send; each new send overwrites it, so Deliver
			/// always reads the last call made.
			/// </summary>
			public Api.Message Sent;
			/// <summary>
			/// Setting Host is the only wiring a sender needs here: its call goes through this
			/// object's Send and ends up in Sent.
			/// </summary>
			public void AttachSend(Api.IRmiSend send) { send.Host = this; }
			public void AttachRecv(Api.IRmiRecv recv) { }
			public void DetachSend(Api.IRmiSend send) { }
			public void DetachRecv(Api.IRmiRecv recv) { }
			/// <summary>
			/// Each call gets a new Message; Free does nothing, so the message stays readable after
			/// Send has returned.
			/// </summary>
			public Api.Message Alloc() { return new Api.Message(); }
			public void Free(Api.Message msg) { }
			public void Send(Api.IRmiContext context, Api.Message msg) { Sent = msg; }
		}

		// Implements any RmiInterface: keeps the last call's name and arguments and returns true.
		public class Calls : DispatchProxy
		{
			public string Name;
			public object[] Args;
			/// <summary>
			/// The returned true is the result for every proxied method, whatever its declared
			/// return type. Args[0] is the context the receiver passed along.
			/// </summary>
			protected override object Invoke(MethodInfo method, object[] args) { Name = method.Name; Args = args; return true; }
		}

		static T Handler<T>(out Calls calls)
		{
			// The proxy object implements T and also derives from Calls. The cast through object
			// reaches the recording fields of that same instance.
			T handler = DispatchProxy.Create<T, Calls>();
			calls = (Calls)(object)handler;
			return handler;
		}

		/// <summary>
		/// One context object is shared by senders and receivers, so a test can compare the
		/// delivered Args[0] with it directly.
		/// </summary>
		static readonly Api.IRmiContext ctx = new Api.RmiContextClient();

		static S Attach<S>(Host host) where S : Api.IRmiSend, new()
		{
			// The sender is inert until AttachSend links it to the host; before that it has
			// nowhere to send.
			S sender = new S();
			host.AttachSend(sender);
			return sender;
		}

		// Reads the RMI id the sender wrote first, as the web client does, and hands the rest to the receiver.
		static bool Deliver(Host host, Api.IRmiRecv receiver)
		{
			ushort rmiId;
			// Read advances the message's read offset past the id, so ProcessMessage starts at the
			// first argument.
			Api.Marshaller.Read(host.Sent, out rmiId);
			return receiver.ProcessMessage(ctx, rmiId, host.Sent);
		}

		/// <summary>
		/// A fixed time, so date fields are compared against a known value rather than the clock.
		/// </summary>
		static readonly DateTime when = new DateTime(2024, 5, 6, 7, 8, 9);

		[Fact]
		public void AccountRequestCarriesTokenAndDeck()
		{
			var host = new Host();
			var deck = new account.tbl_card_deck { deck_number = 3, m_UpdateTime = when };
			// The three values go in under deck_number, m_Index and m_SerialNo. The receiver
			// exposes them as m_CardDeckID, key and token: 11 arrives as key, 900001 as token and
			// 3 as m_CardDeckID.
			deck.m_Index = 11;
			deck.m_SerialNo = 900001;
			Attach<Account_Req.Sender>(host).ReqSetCardDeck(ctx, "otp-1", deck);

			var receiver = new Account_Req.Receiver();
			receiver.SetRmiCall(Handler<Account_Req.RmiInterface>(out var calls));
			Assert.True(Deliver(host, receiver));

			Assert.Equal("ReqSetCardDeck", calls.Name);
			// Args[1] is the first real argument; index 0 is always the context.
			Assert.Equal("otp-1", calls.Args[1]);
			var got = (account.tbl_card_deck)calls.Args[2];
			Assert.Equal(11, got.key);
			Assert.Equal(900001, got.token);
			Assert.Equal(3, got.m_CardDeckID);
			Assert.Equal(when, got.m_UpdateTime);
		}

		[Fact]
		public void AccountReplyCarriesNestedRecordsAndLists()
		{
			var host = new Host();
			var enemy = new Common.EnemyInfo();
			enemy.match.account_serial_no = 4242;
			enemy.match.account_name = "rival";
			enemy.match.point = 1500;
			var myDeck = new Common.CardDeckInfo();
			// cost -1 checks that a negative value survives; the receiver reads hp back as an
			// unsigned 30u.
			myDeck.cards.Add(new account.tbl_card { card_id = 7, level = 2, cost = -1, hp = 30 });
			myDeck.cards.Add(new account.tbl_card { card_id = 8 });
			myDeck.buff_lists.Add(new account.tbl_card_deck_buff { card_deck_buff_id = 55 });
			var me = new Common.AccountInfo();
			me.tblAccount.m_Name = "me";
			me.tblAccount.m_AP = 12;
			me.tblAccount.create_time = when;
			// The second CardDeckInfo is left empty, so an empty list is checked too (Args[3]).
			Attach<Account_Res.Sender>(host).ResStartTcgBattle(ctx, enemy, myDeck, new Common.CardDeckInfo(), me);

			var receiver = new Account_Res.Receiver();
			receiver.SetRmiCall(Handler<Account_Res.RmiInterface>(out var calls));
			Assert.True(Deliver(host, receiver));

			Assert.Equal("ResStartTcgBattle", calls.Name);
			var gotEnemy = (Common.EnemyInfo)calls.Args[1];
			// account_serial_no 4242 and account_name arrive as player_id and player_name, and
			// point comes back unsigned.
			Assert.Equal(4242, gotEnemy.match.player_id);
			Assert.Equal("rival", gotEnemy.match.player_name);
			Assert.Equal(1500u, gotEnemy.match.point);
			var gotDeck = (Common.CardDeckInfo)calls.Args[2];
			// Card order is kept: 7 then 8, in the order they were added.
			Assert.Equal(new uint[] { 7, 8 }, gotDeck.cards.ConvertAll(c => c.card_id));
			Assert.Equal(-1, gotDeck.cards[0].cost);
			Assert.Equal(30u, gotDeck.cards[0].hp);
			Assert.Equal(55u, Assert.Single(gotDeck.buff_lists).card_deck_buff_id);
			Assert.Empty(((Common.CardDeckInfo)calls.Args[3]).cards);
			var gotMe = ((Common.AccountInfo)calls.Args[4]).tblAccount;
			Assert.Equal("me", gotMe.m_Name);
			Assert.Equal(12u, gotMe.m_AP);
			// create_time set on the sender side is read as m_CreateTime.
			Assert.Equal(when, gotMe.m_CreateTime);
		}

		[Fact]
		public void AccountInfoRequestCarriesVersion()
		{
			var host = new Host();
			// The literal 1 and 2 are received as bytes. The comparison below checks the types as
			// well, so (byte)1 is required and int 1 would not match.
			Attach<AccountInfo_Req.Sender>(host).ReqLogin(ctx, new Version(1, 2, 3, 4), 1, "google", 2, 77L, "install");

			var receiver = new AccountInfo_Req.Receiver();
			receiver.SetRmiCall(Handler<AccountInfo_Req.RmiInterface>(out var calls));
			Assert.True(Deliver(host, receiver));

			Assert.Equal("ReqLogin", calls.Name);
			// The whole array is compared, so the order and count of arguments is fixed, with the
			// context first.
			Assert.Equal(new object[] { ctx, new Version(1, 2, 3, 4), (byte)1, "google", (byte)2, 77L, "install" }, calls.Args);
		}

		[Fact]
		public void AccountInfoReplyCarriesAccountUnderItsSerial()
		{
			var host = new Host();
			var info = new accountinfo.tbl_account_info { account_id = 31337, login_type = 2, login_id = "g-1", account_name = "hero", ban_until = when };
			Attach<AccountInfo_Res.Sender>(host).ResLogin(ctx, "http://127.0.0.1:8080/", info, "otp-2");

			var receiver = new AccountInfo_Res.Receiver();
			receiver.SetRmiCall(Handler<AccountInfo_Res.RmiInterface>(out var calls));
			Assert.True(Deliver(host, receiver));

			Assert.Equal("ResLogin", calls.Name);
			Assert.Equal("http://127.0.0.1:8080/", calls.Args[1]);
			var got = (accountinfo.tbl_account_info)calls.Args[2];
			// account_id 31337 is delivered under account_serial_no.
			Assert.Equal(31337, got.account_serial_no);
			Assert.Equal((byte)2, got.login_type);
			Assert.Equal("g-1", got.login_id);
			Assert.Equal("hero", got.account_name);
			Assert.Equal(when, got.ban_until);
			Assert.Equal("otp-2", calls.Args[3]);
		}

		[Fact]
		public void DesignReplyCarriesTableList()
		{
			var host = new Host();
			var tables = new List<design.tbl_modified_table> {
				new design.tbl_modified_table { id = 1, version = 9, table_name = "tbl_card", update_time = when },
				new design.tbl_modified_table { id = 2, version = 3, table_name = "tbl_text" },
			};
			Attach<Design_Res.Sender>(host).ResDesignVersion(ctx, tables);

			var receiver = new Design_Res.Receiver();
			receiver.SetRmiCall(Handler<Design_Res.RmiInterface>(out var calls));
			Assert.True(Deliver(host, receiver));

			Assert.Equal("ResDesignVersion", calls.Name);
			var got = (List<design.tbl_modified_table>)calls.Args[1];
			// List order is preserved across the round trip.
			Assert.Equal(new[] { "tbl_card", "tbl_text" }, got.ConvertAll(t => t.table_name));
			Assert.Equal(9u, got[0].version);
			Assert.Equal(when, got[0].update_time);
		}

		[Fact]
		public void ReceiversRefuseIdsOutsideTheirRangeAndReadNothing()
		{
			var receivers = new List<Api.IRmiRecv>();
			// Six of the receivers get recording handlers so the end of the test can prove none of
			// them was invoked.
			var account = new Account_Req.Receiver(); account.SetRmiCall(Handler<Account_Req.RmiInterface>(out var c1)); receivers.Add(account);
			var accountRes = new Account_Res.Receiver(); accountRes.SetRmiCall(Handler<Account_Res.RmiInterface>(out var c2)); receivers.Add(accountRes);
			var info = new AccountInfo_Req.Receiver(); info.SetRmiCall(Handler<AccountInfo_Req.RmiInterface>(out var c3)); receivers.Add(info);
			var infoRes = new AccountInfo_Res.Receiver(); infoRes.SetRmiCall(Handler<AccountInfo_Res.RmiInterface>(out var c4)); receivers.Add(infoRes);
			var design = new Design_Req.Receiver(); design.SetRmiCall(Handler<Design_Req.RmiInterface>(out var c5)); receivers.Add(design);
			var designRes = new Design_Res.Receiver(); designRes.SetRmiCall(Handler<Design_Res.RmiInterface>(out var c6)); receivers.Add(designRes);
			// The Game receivers get no handler, so an out-of-range id must be rejected before any
			// dispatch.
			receivers.Add(new Game_Req.Receiver());
			receivers.Add(new Game_Res.Receiver());

			foreach (var receiver in receivers)
			{
				// Probes one id below the first and one above the last. The ushort cast wraps, so
				// a first id of 0 would probe 65535.
				foreach (ushort id in new[] { (ushort)(receiver.GetFirstRmiID() - 1), (ushort)(receiver.GetLastRmiID() + 1) })
				{
					var msg = new Api.Message();
					// A readable payload is written so that any read by a receiver that wrongly
					// accepts the id would move ReadOffset.
					Api.Marshaller.Write(msg, "payload");
					Assert.False(receiver.ProcessMessage(ctx, id, msg), receiver.GetType().FullName + " " + id);
					// ReadOffset 0 shows the receiver refused the id without consuming any of the
					// message.
					Assert.Equal(0, msg.ReadOffset);
				}
			}
			// A null Name means Invoke never ran on any handler.
			foreach (var calls in new[] { c1, c2, c3, c4, c5, c6 })
				Assert.Null(calls.Name);
		}
	}
}
