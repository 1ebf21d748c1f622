/*
 * Collects the event names used as dispatcher keys, grouped by area in nested classes. Each value
 * is its class path followed by the constant name, such as "UIEvents.Skill.RefreshContent", which
 * keeps names in different groups distinct. These are const strings, so compiled callers embed the
 * value. Code in another assembly keeps the old text until it is rebuilt.
 */
namespace Welrovo.Util
{
    public class Events
    {
        public class InitEvent
        {
            public const string BeginPhase2 = "InitEvent.BeginPhase2";
            public const string Reboot = "InitEvent.Reboot";
        }

        public class UIEvents
        {
            public const string LoginRet = "UIEvents.LoginRet";
            public const string LoginSuccess185 = "UIEvents.LoginSuccess185";
            public const string LoginSuccesTencent = "UIEvents.LoginSuccesTencent";
            public const string LoginSuccessSDK = "UIEvents.LoginSuccessSDK";
            public const string ChangeCZZLIndex = "UIEvents.ChangeCZZLIndex";

            /// <summary>
            /// Nested groups extend the prefix with each class level, as in "UIEvents.Skill".
            /// </summary>
            public class Skill
            {
                public const string RefreshContent = "UIEvents.Skill.RefreshContent";
                public const string RefreshMercenary = "UIEvents.Skill.RefreshMercenary";
            }

            public class MultiEliteEvents
            {
                public const string MultiBattleRefreshSkill = "UIEvents.MultiEliteEvents.MultiBattleRefreshSkill";
            }

            public class Mercenary
            {
                public const string RefreshMercenarySkillInfo = "UIEvents.Mercenary.RefreshMercenarySkillInfo";
            }
        }

        public class WinLoginEvents
        {
            public const string LOGIN_SUCCESS = "WinLoginEvents.LOGIN_SUCCESS";
        }

        public class GuildEvents
        {
            public const string ReqSetAnnouncement = "GuildEvents.ReqSetAnnouncement";
        }

        public class ActivityEvents
        {
            public const string OpenActivitySyncS = "ActivityEvents.OpenActivitySyncS";
        }

        public class RechargeEvents
        {
            public const string GetOrderId = "RechargeEvents.GetOrderId";
        }
    }
}
