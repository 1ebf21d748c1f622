/*
 * Keeps one TCP connection to the game server and carries protobuf messages over it. Register ties
 * a message type to a code and an optional handler. It has to run before that type is packed or
 * its code is decoded. SendPakcet only queues, and Update writes the queue in one pass. Connect
 * starts a background thread that reads whole packets into a concurrent queue, and Process drains
 * that queue, decoding each packet and running its handler.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using LitJson;
using ProtoBuf;
using ProtoFiles;
using UI;
using Welrovo.GameData;
using Welrovo.Util;

namespace Welrovo.Game
{
    /// <summary>
    /// 与游戏服务器的连接。包 = 4字节大端长度 + 4字节大端协议号 + protobuf
    /// </summary>
    public class ServerProxy
    {
        private static ServerProxy m_instance;
        private Dictionary<Type, int> m_codes = new Dictionary<Type, int>();
        private Dictionary<int, Type> m_types = new Dictionary<int, Type>();
        private Dictionary<int, Action<object>> m_handlers = new Dictionary<int, Action<object>>();
        /// <summary>
        /// This list is used without locks, so SendPakcet, Update and Release belong on one thread.
        /// Only the received queue crosses threads.
        /// </summary>
        private List<object> m_sendQueue = new List<object>();
        private ConcurrentQueue<KeyValuePair<int, byte[]>> m_received = new ConcurrentQueue<KeyValuePair<int, byte[]>>();
        private TcpClient m_client;
        private int m_waitCode;

        public static ServerProxy Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new ServerProxy();
                return m_instance;
            }
        }

        public bool Connected
        {
            get { return m_client != null && m_client.Connected; }
        }

        //注册协议号和收到后的处理
        public void Register<T>(int code, Action<T> handler = null)
        {
            m_codes[typeof(T)] = code;
            m_types[code] = typeof(T);
            if (handler != null)
                m_handlers[code] = msg => handler((T)msg);
        }

        public bool Connect(string ip, int port)
        {
            TcpClient client = new TcpClient();
            try
            {
                // Wait returns false after 3000 ms. A refused connect arrives as an
                // AggregateException from Wait, so GetBaseException supplies the logged message.
                if (!client.ConnectAsync(ip, port).Wait(3000))
                    throw new TimeoutException();
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("connect " + ip + ":" + port + " failed: " + ex.GetBaseException().Message);
                client.Close();
                return false;
            }
            m_client = client;
            // The thread takes this client as its argument, so it keeps reading the socket it
            // started with even after m_client changes.
            Thread thread = new Thread(Receive);
            thread.IsBackground = true;
            thread.Start(client);
            return true;
        }

        public void Disconnect()
        {
            if (m_client != null)
            {
                m_client.Close();
                // Closing the socket makes the blocked read in Receive throw, and its catch ends
                // the thread quietly.
                m_client = null;
            }
        }

        public void Release()
        {
            m_sendQueue.Clear();
            m_received.Clear();
        }

        public void SendPakcet(object packet, bool showWaiting = false, int waitCode = 0)
        {
            m_sendQueue.Add(packet);
            if (showWaiting)
            {
                // Only one wait code is held, and a later waiting send replaces it. A code of 0
                // means none, so Process never matches it.
                m_waitCode = waitCode;
                WaittingManager.instance.startWaitting();
            }
        }

        //发送队列中的包
        public void Update()
        {
            // With no client the queue is kept, so packets queued before Connect go out on the
            // first Update after it.
            if (m_client == null || m_sendQueue.Count == 0)
                return;
            try
            {
                foreach (object packet in m_sendQueue)
                {
                    m_client.GetStream().Write(Pack(packet));
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("send failed: " + ex.Message);
            }
            // The queue is emptied whether or not a write failed, so no packet is retried.
            m_sendQueue.Clear();
        }

        //在主线程处理收到的包
        public void Process()
        {
            KeyValuePair<int, byte[]> packet;
            while (m_received.TryDequeue(out packet))
            {
                object msg = Decode(packet.Key, packet.Value);
                if (m_waitCode != 0 && packet.Key == m_waitCode)
                {
                    m_waitCode = 0;
                    WaittingManager.instance.EndAllWaitting();
                }
                Action<object> handler;
                if (msg != null && m_handlers.TryGetValue(packet.Key, out handler))
                    handler(msg);
            }
        }

        public void Login(params string[] args)
        {
            HPLogin login = new HPLogin();
            login.Puid = args[0];
            login.Passwd = args.Length > 1 ? args[1] : string.Empty;
            login.Platform = args.Length > 2 ? args[2] : string.Empty;
            SendPakcet(login);
        }

        public void zq07073Login(string loginMsg)
        {
            // Takes the third '#'-separated field as the account id. For "a#b#c" the Puid is "c",
            // and the whole message goes as the password.
            Login(loginMsg.Split('#')[2], loginMsg, SettingData.GetContent("identifier"));
        }

        public void new185Login(string loginMsg)
        {
            Login(JsonMapper.ToObject(loginMsg)["userID"].ToString(), loginMsg, SettingData.GetContent("identifier"));
        }

        public void qinglongLogin(string loginMsg)
        {
            Login(ServerDataManager.UserAccount, loginMsg, SettingData.GetContent("identifier"));
        }

        public byte[] Pack(object packet)
        {
            MemoryStream body = new MemoryStream();
            Serializer.NonGeneric.Serialize(body, packet);
            byte[] bytes = new byte[8 + body.Length];
            // For a 10-byte body the array is 18 bytes. The length field holds 14, which counts
            // the code and body but not itself. The code sits at offset 4 and the body at offset
            // 8.
            BinaryPrimitives.WriteInt32BigEndian(bytes, bytes.Length - 4);
            BinaryPrimitives.WriteInt32BigEndian(bytes.AsSpan(4), m_codes[packet.GetType()]);
            body.ToArray().CopyTo(bytes, 8);
            return bytes;
        }

        public object Decode(int code, byte[] body)
        {
            Type type;
            if (!m_types.TryGetValue(code, out type))
            {
                LoggerHelper.Error("unknown packet code " + code);
                return null;
            }
            return Serializer.NonGeneric.Deserialize(type, new MemoryStream(body));
        }

        //读一个包，连接关闭时返回 false
        public static bool ReadPacket(Stream stream, out int code, out byte[] body)
        {
            code = 0;
            body = null;
            byte[] head = new byte[4];
            // Fewer than 4 bytes before end of stream means the peer closed the connection, which
            // returns false without an exception.
            if (stream.ReadAtLeast(head, 4, false) < 4)
                return false;
            byte[] rest = new byte[BinaryPrimitives.ReadInt32BigEndian(head)];
            // ReadExactly throws if the stream ends mid-packet, and the catch in Receive then ends
            // the loop.
            stream.ReadExactly(rest);
            code = BinaryPrimitives.ReadInt32BigEndian(rest);
            // With a length of 14, the code takes the first 4 bytes of rest and the body the
            // remaining 10.
            body = rest.AsSpan(4).ToArray();
            return true;
        }

        private void Receive(object state)
        {
            try
            {
                NetworkStream stream = ((TcpClient)state).GetStream();
                int code;
                byte[] body;
                while (ReadPacket(stream, out code, out body))
                {
                    m_received.Enqueue(new KeyValuePair<int, byte[]>(code, body));
                }
            }
            catch (Exception)
            {
                //连接已断开
            }
        }
    }
}
