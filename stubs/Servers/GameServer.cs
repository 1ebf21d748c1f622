// Stand-in for the game server: speaks the client's wire (4-byte length, 4-byte code, protobuf) with
// the client's own message classes and codes. It knows one account with a role (KnownAccount); any
// other account is new. It prints every request, keeps it in Received, and prints when a client goes.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using ProtoFiles;
using Welrovo.Game;

/// <summary>
/// Each connection gets a thread of its own from WebServer.Listen, and Serve decodes every packet
/// with the client's ServerProxy codec, so the constructor registers the codes before any packet
/// arrives; only HPLogin and RechargeOrder get answers. State shared between threads is locked:
/// Received, the client list that PushActivities walks, and each stream, so that a push and a reply
/// do not interleave their bytes. Order serials count per server through Interlocked, whichever
/// connection asks.
/// </summary>
public class GameServer
{
    public const string KnownAccount = "knight";
    public const int RoleId = 10001;
    public const int MercenaryId = 7;
    public List<object> Received = new List<object>();

    readonly int _port;
    readonly TcpListener _listener;
    readonly List<NetworkStream> _clients = new List<NetworkStream>();
    readonly ServerProxy _codec;
    int _orderSerial;

    public GameServer(int port)
    {
        _port = port;
        _listener = new TcpListener(IPAddress.Loopback, port);
        // the client's codes: each Serialize class registers its own
        Serialize.Init();
        Serialize_cb.Init();
        Serialize_mouzi.Init();
        Serialize_mh.Init();
        Serialize_zxf.Init();
        _codec = ServerProxy.Instance;
    }

    public void Start()
    {
        WebServer.Listen(_listener, client => Serve(client.GetStream()));
    }

    /// <summary>Pushes the open activities to every connected client (the operator's "activities").</summary>
    public void PushActivities()
    {
        lock (_clients) _clients.ForEach(c => Send(c, Activities()));
    }

    void Serve(NetworkStream stream)
    {
        lock (_clients) _clients.Add(stream);
        try
        {
            int code;
            byte[] body;
            while (ServerProxy.ReadPacket(stream, out code, out body))
            {
                object msg = _codec.Decode(code, body);
                Console.WriteLine("[game " + _port + "] " + msg.GetType().Name + " " + JsonSerializer.Serialize(msg, msg.GetType(),
                    new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
                lock (Received) Received.Add(msg);
                if (msg is HPLogin) Login(stream, ((HPLogin)msg).Puid);
                if (msg is RechargeOrder)
                    Send(stream, new RechargeOrderRet { GoodsId = ((RechargeOrder)msg).GoodsId, OrderSerial = "ORD" + _port + "-" + Interlocked.Increment(ref _orderSerial) });
            }
        }
        catch (Exception) { }
        lock (_clients) _clients.Remove(stream);
        Console.WriteLine("[game " + _port + "] connection closed");
    }

    void Login(NetworkStream stream, string account)
    {
        HPLoginRet ret = new HPLoginRet { ShopItems = ShopItems() };
        if (account != KnownAccount)
        {
            Send(stream, ret);
            return;
        }
        ret.RoleItemId = 1001;
        ret.RoleInfo = new RoleInfo { RoleId = RoleId, Name = "龙骑士", Level = 30 };
        ret.PlayerInfo = new PlayerInfo { PlayerId = 20001, Gold = 5000, VipLevel = 3 };
        ret.SkillInfos.Add(new SkillInfo { Id = 1, RoleId = RoleId, ItemId = 101, SkillLevel = 1, Exp = 30 });
        ret.SkillInfos.Add(new SkillInfo { Id = 2, RoleId = MercenaryId, ItemId = 701, SkillLevel = 0, Exp = 0 });
        ret.SkillInfos.Add(new SkillInfo { Id = 3, RoleId = MercenaryId, ItemId = 703, SkillLevel = 0, Exp = 0 });
        ret.Items.Add(new ItemInfo { Id = 50001, Count = 5 });
        ret.Alliance = new AllianceInfo { commonInfo = new AllianceCommonInfo { Name = "星辰军团" } };
        Send(stream, ret);
        HPSkillInfo own = new HPSkillInfo { RoleId = RoleId };
        own.SkillId1.AddRange(new[] { 1, 0 });
        own.SkillId2.Add(1);
        own.SkillId3.Add(1);
        Send(stream, own);
        HPSkillInfo mercenary = new HPSkillInfo { RoleId = MercenaryId };
        mercenary.SkillId1.AddRange(new[] { 2, 0 });
        Send(stream, mercenary);
        Send(stream, Activities());
    }

    // one item for each way the recharge window shows a product
    static List<ShopItem> ShopItems()
    {
        return new List<ShopItem>
        {
            new ShopItem { ProductId = "1020", ProductName = "七日礼包", ProductPrice = 30, ProductType = 2 },
            new ShopItem { ProductId = "1021", ProductName = "十四日礼包", ProductPrice = 68, ProductType = 2 },
            new ShopItem { ProductId = "1030", ProductName = "月卡", ProductPrice = 25, PresentGold = 300, ProductType = 1 },
            new ShopItem { ProductId = "1040", ProductName = "永久卡", ProductPrice = 98, ProductType = 1 },
            new ShopItem { ProductId = "1050", ProductName = "600元宝", ProductPrice = 6, PresentGold = 60, ProductType = 0, Ratio = 3 },
            new ShopItem { ProductId = "1060", ProductName = "3000元宝", ProductPrice = 30, ProductType = 0, Ratio = 2 },
            new ShopItem { ProductId = "1070", ProductName = "6480元宝", ProductPrice = 648, ProductType = 0, Ratio = 1 },
        };
    }

    // activity 5 twice, 99 that no table knows, 19 and 3
    static HPOpenActivitySyncS Activities()
    {
        HPOpenActivitySyncS msg = new HPOpenActivitySyncS();
        foreach (int id in new[] { 5, 5, 99, 19, 3 })
            msg.Activity.Add(new OpenActivity { ActivityId = id, StageId = id == 3 ? 0 : 2 });
        return msg;
    }

    void Send(NetworkStream stream, object msg)
    {
        lock (stream) stream.Write(_codec.Pack(msg));
    }
}
