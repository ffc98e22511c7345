// The game server stand-in: the server half of the game's RMI protocol (its own *_Req receivers and *_Res senders) over one HTTP exchange.
using System.IO;
using Api;

namespace StandInServer
{
	/// <summary>
	/// Unpacks a request body (crypto byte, envelope, trailing sequence number), hands the record to the
	/// receiver whose id range holds it, and packs the replies the senders wrote, closed by the end marker
	/// (EndRmiId + the request's sequence number).
	/// </summary>
	public class ServerHost : RmiHostImpl
	{
		public readonly AccountInfo_Res.Sender Auth = new AccountInfo_Res.Sender();
		public readonly Design_Res.Sender Design = new Design_Res.Sender();
		public readonly Account_Res.Sender Account = new Account_Res.Sender();

		public ServerHost(GameServer server, DesignData design, ServerState state)
		{
			AttachSend(Auth);
			AttachSend(Design);
			AttachSend(Account);
			AccountInfo_Req.Receiver auth = new AccountInfo_Req.Receiver();
			auth.SetRmiCall(new AuthService(server, this, state));
			Design_Req.Receiver designRecv = new Design_Req.Receiver();
			designRecv.SetRmiCall(new DesignService(this, design, state));
			Account_Req.Receiver account = new Account_Req.Receiver();
			account.SetRmiCall(new AccountService(this, design, state));
			AttachRecv(auth);
			AttachRecv(designRecv);
			AttachRecv(account);
		}

		/// <summary>Returns the response body, or null when no receiver knows the request.</summary>
		public byte[] Process(byte[] body)
		{
			Message request = new Message(body);
			Message payload;
			UnPacking(string.Empty, request, out payload);
			int sequence;
			request.Read(out sequence);
			ushort rmiId;
			payload.Read(out rmiId);
			ServerContext context = new ServerContext();
			foreach (IRmiRecv recv in m_RecvList)
			{
				if (recv.GetFirstRmiID() < rmiId && rmiId < recv.GetLastRmiID())
				{
					recv.ProcessMessage(context, rmiId, payload);
					break;
				}
			}
			if (context.Reply.Length == 0)
			{
				return null;
			}
			BinaryWriter tail = new BinaryWriter(context.Reply);
			tail.Write(EndRmiId);
			tail.Write(sequence);
			Message packed;
			Packing(ECryptoType.None, string.Empty, new Message(context.Reply.ToArray()), out packed);
			byte[] result = new byte[packed.DataSize];
			System.Array.Copy(packed.GetData(), result, result.Length);
			return result;
		}

		public override Message Alloc()
		{
			return new Message();
		}

		public override void Free(Message msg)
		{
		}

		public override void Send(IRmiContext context, Message msg)
		{
			((ServerContext)context).Reply.Write(msg.GetData(), 0, msg.DataSize);
		}
	}

	/// <summary>One request's context: each reply record gets a fresh message, the host gathers them in Reply.</summary>
	public class ServerContext : IRmiContext
	{
		public readonly MemoryStream Reply = new MemoryStream();

		public override Message m_Msg
		{
			get { return new Message(); }
			set { }
		}
	}
}
