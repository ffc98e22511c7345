/*
 * Shared transport-level types: a request record that pairs a URL with a Message, TCP connection
 * states and their event sink, crypto and message flags, log levels, text-table reading, the
 * transport's own error codes, and the RMI contracts. An IRmiRecv reports the range of ushort RMI
 * IDs it covers and is handed each Message with its context and ID. An IRmiHost attaches senders
 * and receivers, allocates and frees Message objects, and sends them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;
using UnityEngine;

namespace Api
{
	public struct RequestInfo
	{
		public string mUrl;
		public Message mMessage;
	}
	public delegate void CallBackRequestCompleted(HttpWebResponse parameter);
	public enum ETcpState
	{
		Connecting = 0,
		Connected = 1,
		Disconnecting = 2,
		Disconnected = 3,
	}
	public interface ITcpClinetEvetSink
	{
		void OnConnect(bool pIsConnect);
		void OnProcess(Queue<Message> pRecvList);
		void OnDisconnect();
	}
	public interface IMemoryAllocator
	{
		int AllocCount { get; }
		int FreeCount { get; }
	}
	/// <summary>
	/// Each non-zero value is a distinct single bit (2, 4 and 0x10); 1 and 8 are unused.
	/// </summary>
	public enum ECryptoType
	{
		None = 0,
		Aes = 2,
		Rsa = 4,
		Xor = 0x10,
	}
	public enum EMessageType
	{
		None = 0,
		Compress_Zip = 1,
	}
	public enum ELogType
	{
		Debug = 0,
		Info = 1,
		Warning = 2,
		Error = 3,
		Fatal = 4,
		Trace = 5,
	}
	public interface ITextFile
	{
		bool Open(string pFilePathName);
		string ReadLine();
		void Close();
	}
	public interface ITextTable
	{
		void OnFetch(string[] pArray);
	}
	/// <summary>
	/// These are transport codes, kept apart from Common.EErrorCode. Both enums define Ok = 0 and
	/// Fail = 1, so files that import both namespaces alias EErrorCode. The codes are banded:
	/// 1000000x general, 2000000x RMI and socket, 90000000 HTTP.
	/// </summary>
	public enum EErrorCode
	{
		Ok = 0,
		Fail = 1,
		Unexpected = 10000000,
		Index_Overflow = 10000001,
		Rmi_End = 20000001,
		Req_TimeOut = 20000002,
		Invalid_SerialNo = 20000003,
		UnProcessed_Packet = 20000004,
		Already_Exists = 20000005,
		Invalid_Rmi_Size = 20000006,
		Fail_Rmi_Process = 20000007,
		Rmi_Exception = 20000008,
		Socket_Not_Connected = 20000009,
		Socket_Invalid_Packet_Length = 20000010,
		Socket_Full_SendStream = 20000011,
		Socket_Invalid_Socket = 20000012,
		Socket_ProcessMessage = 20000013,
		HTTP = 90000000,
	}
	interface IZip
	{
		byte[] Compress(byte[] pBuffer, int pOffset, int pCount);
		byte[] Uncompress(byte[] pBuffer, int pOffset, int pCount, int pOriginSize);
	}
	public interface IRmiRecv
	{
		ushort GetFirstRmiID();
		ushort GetLastRmiID();
		/// <summary>
		/// The receiver is given the ID separately from the message, alongside the context the
		/// message arrived on.
		/// </summary>
		bool ProcessMessage(IRmiContext pContext, ushort pRmiID, Message pReqMessage);
	}
	public interface IRmiHost
	{
		void AttachSend(IRmiSend pSend);
		void AttachRecv(IRmiRecv pRecv);
		void DetachSend(IRmiSend pSend);
		void DetachRecv(IRmiRecv pRecv);
		/// <summary>
		/// Alloc and Free are the paired acquire and release calls for Message objects on the host.
		/// </summary>
		Message Alloc();
		void Free(Message pMessage);
		void Send(IRmiContext pContext, Message pMessage);
	}
	public interface IWebClientEventSink
	{
		bool OnSend(int pSeqNumber);
		void OnRetrySend(int pTryCount, ushort pRmiID);
		void OnProcesseMessage(bool pIsProcess, ushort pRmiID);
		void OnRecv(RmiContextClient pRmiContextClient, int pSeqNumber, string pRecvJson);
		void OnError(int pError, string pErrorString);
		void OnTimeOut();
	}
	public interface IWebRequestHelperEventSink
	{
		void OnResponse(HttpWebResponse pResponse);
		void OnWebException(HttpWebRequest pRequest, WebException pException);
		void OnException(Exception pException);
	}
}
