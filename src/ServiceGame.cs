/*
 * Attaches the game RMI sender and this receiver to a ClientWeb the same way ServiceDesign does,
 * and exposes the sender through game. Alive events of either type are ignored.
 */
using UnityEngine;
using Common;

public class ServiceGame : Game_Res.Receiver, IWebClientAliveEvent, Game_Res.RmiInterface
{
	ClientWeb client;
	Game_Req.Sender m_game;

	public Game_Req.RmiInterface game
	{
		get
		{
			return m_game;
		}
	}

	public ServiceGame(ClientWeb c)
	{
		m_game = new Game_Req.Sender();
		client = c;
		client.AttachSend(m_game);
		client.AttachRecv(this);
		SetRmiCall(this);
	}

	public void OnAliveEvent(ClientWeb.AliveType type)
	{
		switch (type)
		{
		case ClientWeb.AliveType.ENABLE_ALIVE_PACKET:
		{
		}
		break;
		case ClientWeb.AliveType.DISABLE_ALIVE_PACKET:
		{
		}
		break;
		}
	}
}
