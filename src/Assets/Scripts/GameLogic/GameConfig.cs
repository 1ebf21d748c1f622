/*
 * Holds fixed tuning numbers, rich-text templates, resource paths and id tables as constants and
 * public static fields. The static readonly instance field calls the private constructor once,
 * during type initialization, and that constructor builds and fills every static dictionary. The
 * fields declared after instance are then set by their own initializers, in declaration order.
 * Readers index the tables directly by key, so a key that is not present throws
 * KeyNotFoundException from the dictionary indexer. GetUpgradeMercenaryCost is the one computed
 * lookup: it clamps a count into the bounds of UpgradeMercenaryCost.
 */
namespace Assets.Scripts.GameLogic
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Used only through its static members; the one object ever built exists only to run the
    /// constructor that fills the tables.
    /// </summary>
    internal class GameConfig
    {
        /// <summary>
        /// Each template has a single {0} slot for string.Format, so string.Format(RedColor, "x")
        /// wraps "x" in the #FF0000 color tags. These are const, so callers embed the text at
        /// compile time, and reading them does not trigger the class's static initialization.
        /// </summary>
        public const string RedColor = "[color=#FF0000]{0}[/color]";
        public const string GreenColor = "[color=#00FF00]{0}[/color]";
        public const string WhiteColor = "[color=#FFFFFF]{0}[/color]";
        /// <summary>
        /// The int and bool constants below are compile-time values copied into each use site, so a
        /// changed value reaches a caller only when that caller is recompiled.
        /// </summary>
        public const int MaxMercenarySkill = 4;
        public const int autoAllianceFightCost = 100;
        public const int kickNeedCost = 50;
        public const int GuildTeamMaxNum = 3;
        /// <summary>
        /// GuildTeamMaxNum and MaxTeammateNum are separate constants that both hold 3; changing one
        /// leaves the other as it is.
        /// </summary>
        public const int MaxTeammateNum = 3;
        public const int DefaultVipLevel = 0;
        public const int AutoJoinNeedVipLevel = 1;
        /// <summary>
        /// LevelLimit["PlayerLevel"] also holds 100 but is a separate runtime entry, so the two
        /// limits must be changed together to stay equal.
        /// </summary>
        public const int MaxLevel = 100;
        public const bool QuietRestartServer = false;
        /// <summary>
        /// None of these dictionaries has an initializer, so each is null until the constructor
        /// assigns a new filled table. They are public and not readonly, so any code can replace a
        /// whole table or edit its entries, and every reader sees the change at once.
        /// </summary>
        public static Dictionary<int, string> RankIcon;
        public static Dictionary<int, string> ProfessionIcon;
        public static Dictionary<int, string> ProfessionBigIcon;
        public static Dictionary<int, string> QualityImage;
        /// <summary>
        /// QualityColor has keys 1 to 6, while QualityImage has keys 0 to 5, so quality 0 has an
        /// image but no color template and quality 6 has a template but no image.
        /// </summary>
        public static Dictionary<int, string> QualityColor;
        /// <summary>
        /// Default groups unrelated numbers under one string-keyed table; its "Quality" and
        /// "ProfessionId" values are both 1, a key that QualityColor, QualityImage and
        /// ProfessionIcon all contain.
        /// </summary>
        public static Dictionary<string, int> Default;
        public static Dictionary<string, int> LevelLimit;
        public static Dictionary<string, int> FightLimit;
        public static Dictionary<string, int> DressEquipType;
        public static Dictionary<string, int> BuyPackage;
        public static Dictionary<string, int> OpenLevel;
        /// <summary>
        /// Image values are relative paths; the "Vip" entry holds a printf-style %d rather than a
        /// string.Format {0}, so a caller must substitute the level in some other way.
        /// </summary>
        public static Dictionary<string, string> Image;
        public static Dictionary<string, int> Cost;
        public static Dictionary<string, int> Cost_RoleTrain;
        /// <summary>
        /// HelpKey maps one key string to another; lookups use the default ordinal, case-sensitive
        /// string comparer, so keys must match exactly, trailing spaces included.
        /// </summary>
        public static Dictionary<string, string> HelpKey;
        public static Dictionary<string, int> ItemId;
        public static Dictionary<string, string> ColorMap;
        public static Dictionary<string, int> LineWidth;
        /// <summary>
        /// PartOrder maps a part number from 1 to 10 to a distinct display position from 1 to 10.
        /// </summary>
        public static Dictionary<int, int> PartOrder;
        public static Dictionary<string, int> Tag;
        /// <summary>
        /// NewPointType holds only negative values, -7 to -1, one per key.
        /// </summary>
        public static Dictionary<string, int> NewPointType;
        /// <summary>
        /// FreeTypeId holds integer ids, one per key; no two keys share a value.
        /// </summary>
        public static Dictionary<string, int> FreeTypeId;
        /// <summary>
        /// Color and EquipEvolutionMaterial share one shape: a name maps to an inner table whose
        /// keys 1, 2 and 3 each hold a component from 0 to 255.
        /// </summary>
        public static Dictionary<string, Dictionary<int, int>> Color;
        public static Dictionary<string, int> Count;
        public static Dictionary<string, int> Margin;
        public static Dictionary<string, int> WordSizeLimit;
        /// <summary>
        /// VipLevelPic has keys 0 to 15; any higher level throws on indexer lookup.
        /// </summary>
        public static Dictionary<int, string> VipLevelPic;
        /// <summary>
        /// The four Inspire tables are filled by loops at the end of the constructor rather than by
        /// listed entries.
        /// </summary>
        public static Dictionary<int, int> InspireRewardPercent;
        public static Dictionary<int, int> InspireCostDiamond;
        public static Dictionary<int, int> InspireBloodEnhancePercent;
        public static Dictionary<int, int> InspireAttactEnhancePercent;
        /// <summary>
        /// Battlefield keys 1 to 3 map to BattlefieldInfo objects; the dictionary hands out the
        /// same object on every read, so edits to its fields persist for all readers.
        /// </summary>
        public static Dictionary<int, BattlefieldInfo> Battlefield;
        public static Dictionary<int, string> RechargeItemFrame;
        public static Dictionary<string, string> BattleChatColor;
        /// <summary>
        /// WordExchangeReward maps keys 1 to 11 to inner tables that each hold exactly the keys "d"
        /// and "r".
        /// </summary>
        public static Dictionary<int, Dictionary<string, int>> WordExchangeReward;
        public static Dictionary<string, string> GodlyEquipAni;
        /// <summary>
        /// SpineAvatar maps keys 1 to 6 to an inner table whose key 1 is a path and key 2 the last
        /// segment of that path; SpineCCBI uses the same six keys.
        /// </summary>
        public static Dictionary<int, Dictionary<int, string>> SpineAvatar;
        public static Dictionary<int, string> SpineCCBI;
        public static Dictionary<string, int> CampWar;
        public static Dictionary<string, string> NewbieGuide;
        public static Dictionary<int, string> MercenaryBackgroundPic;
        public static Dictionary<string, string> MercenarySkillState;
        public static Dictionary<string, int> GemUpgradeLevelLimit;
        /// <summary>
        /// Act_RouletteVariable stores doubles, including whole counts such as 20.0, so integer
        /// uses need an explicit cast.
        /// </summary>
        public static Dictionary<string, double> Act_RouletteVariable;
        /// <summary>
        /// VoiceChat stores every value as a string, including the numeric ones, so callers must
        /// parse "1000", "15000" and "18" before using them as numbers.
        /// </summary>
        public static Dictionary<string, string> VoiceChat;
        public static Dictionary<int, string> ChatFace;
        public static Dictionary<int, int> GoldCostForBaptize;
        public static Dictionary<string, int> FriendNameLenLimit;
        /// <summary>
        /// ABGuildBufferInfo maps keys 1 to 5 to inner tables with the keys "type", "count" and
        /// "itemId".
        /// </summary>
        public static Dictionary<int, Dictionary<string, int>> ABGuildBufferInfo;
        public static Dictionary<string, string> ABGuildBackgroundImg;
        public static Dictionary<int, string> MultiEliteResult;
        /// <summary>
        /// WorldBoss nests string tables; its "level" entry is the text "888", not an int.
        /// </summary>
        public static Dictionary<int, Dictionary<string, string>> WorldBoss;
        public static Dictionary<string, string> WorldBossPic;
        public static Dictionary<string, int> BossParam;
        public static Dictionary<string, Dictionary<int, int>> EquipEvolutionMaterial;
        public static Dictionary<int, string> CSAnimalPic;
        public static Dictionary<int, string> CSRankPic;

        /// <summary>
        /// Being private, this runs only through the instance field initializer, once, during type
        /// initialization. Every table is built with new and then filled by indexer assignment,
        /// which overwrites on a repeated key instead of throwing, so a duplicated line in these
        /// lists would silently replace the earlier value. The last step calls
        /// common.getLanguageString for the Battlefield names, so this constructor needs that
        /// lookup to work when GameConfig is first touched; an exception anywhere here fails the
        /// type initializer, and later use of GameConfig then throws TypeInitializationException.
        /// </summary>
        private GameConfig()
        {
            // ProfessionIcon has keys 1, 2, 3 and 1001 to 1003 (0x3e9 to 0x3eb); any other
            // profession id, such as 4, throws on indexer lookup, and TryGetValue avoids that.
            ProfessionIcon = new Dictionary<int, string>();
            ProfessionIcon[1] = "ui://tlfwac46c0b04";
            ProfessionIcon[2] = "ui://tlfwac46c0b02";
            ProfessionIcon[3] = "ui://tlfwac46c0b00";
            ProfessionIcon[0x3e9] = "ui://tlfwac46c0b03";
            ProfessionIcon[0x3ea] = "ui://tlfwac46c0b01";
            ProfessionIcon[0x3eb] = "ui://tlfwac46c0b0b";
            // ProfessionBigIcon has the same six keys as ProfessionIcon plus 2001 (0x7d1), which
            // has no entry in ProfessionIcon.
            ProfessionBigIcon = new Dictionary<int, string>();
            ProfessionBigIcon[1] = "ui://tlfwac46pq1hg";
            ProfessionBigIcon[2] = "ui://tlfwac46pq1he";
            ProfessionBigIcon[3] = "ui://tlfwac46pq1hc";
            ProfessionBigIcon[0x3e9] = "ui://tlfwac46pq1hf";
            ProfessionBigIcon[0x3ea] = "ui://tlfwac46pq1hd";
            ProfessionBigIcon[0x3eb] = "ui://tlfwac46pq1hh";
            ProfessionBigIcon[0x7d1] = "ui://tlfwac46i5uvq";
            RankIcon = new Dictionary<int, string>();
            RankIcon[1] = "ui://zotzjzwkonk46";
            RankIcon[2] = "ui://zotzjzwkonk40";
            RankIcon[3] = "ui://zotzjzwkonk47";
            QualityImage = new Dictionary<int, string>();
            // QualityImage keys run from 0 to 5, one lower than QualityColor's range.
            QualityImage[0] = "ui://dpsnyprygux46";
            QualityImage[1] = "ui://dpsnyprydhxqj";
            QualityImage[2] = "ui://dpsnyprygux48";
            QualityImage[3] = "ui://dpsnyprygux49";
            QualityImage[4] = "ui://dpsnyprygux47";
            QualityImage[5] = "ui://dpsnyprygux4b";
            QualityColor = new Dictionary<int, string>();
            // Each value is a color-tag template with a {0} slot; string.Format(QualityColor[3],
            // name) gives name wrapped in the #3a91ea tags.
            QualityColor[1] = "[color=#ffffff]{0}[/color]";
            QualityColor[2] = "[color=#02fd20]{0}[/color]";
            QualityColor[3] = "[color=#3a91ea]{0}[/color]";
            QualityColor[4] = "[color=#ba1cf5]{0}[/color]";
            QualityColor[5] = "[color=#f9b522]{0}[/color]";
            QualityColor[6] = "[color=#ff0000]{0}[/color]";
            Default = new Dictionary<string, int>();
            // These two defaults are 1, a key present in QualityColor, QualityImage and
            // ProfessionIcon, so a value taken from Default can index those tables without a
            // missing key.
            Default["Quality"] = 1;
            Default["ProfessionId"] = 1;
            Default["ArenaBuyTimes"] = 20;
            // 0x11 is 17; the "LeaveMsgConfirmCount" entry below is 0x10, or 16.
            Default["LeaveMessageLenCount"] = 0x11;
            Default["LeaveMessageLen"] = 2;
            Default["LeaveMsgDetailLenCount"] = 15;
            Default["LeaveMsgCount"] = 40;
            Default["LeaveMsgConfirmCount"] = 0x10;
            Default["ChatCoolTime"] = 4;
            Default["MailBattleTeamNameCount"] = 7;
            Default["ShopItemNum"] = 6;
            LevelLimit = new Dictionary<string, int>();
            // "PlayerLevel" repeats the MaxLevel constant's value of 100 as a separate entry.
            LevelLimit["MecenaryLvLimit"] = 15;
            LevelLimit["PlayerLevel"] = 100;
            LevelLimit["EquipDress"] = 10;
            LevelLimit["EnhanceLevelMax"] = 15;
            LevelLimit["GodlyLevelMax"] = 15;
            FightLimit = new Dictionary<string, int>();
            // 0x7d0 is 2000.
            FightLimit["CampWarLimit"] = 0x7d0;
            DressEquipType = new Dictionary<string, int>();
            DressEquipType["On"] = 1;
            DressEquipType["Off"] = 2;
            DressEquipType["Change"] = 3;
            BuyPackage = new Dictionary<string, int>();
            BuyPackage["Count"] = 10;
            BuyPackage["Cost"] = 300;
            OpenLevel = new Dictionary<string, int>();
            OpenLevel["GemPunch"] = 10;
            OpenLevel["EmbedGem"] = 10;
            OpenLevel["Baptize"] = 10;
            Image = new Dictionary<string, string>();
            Image["ClickToSelect"] = "UI/MainScene/Font/u_Font07.png";
            Image["PunchSlot"] = "Item/42.png";
            Image["Empty"] = "UI/MainScene/UI/u_Icobg07.png";
            // VipLevelPic below lists the same path for each level 0 to 15 with the number already
            // filled in, so those lookups need no substitution.
            Image["Vip"] = "UI/MainScene/Font/u_vip%d.png";
            Image["Diamond"] = "Item/2.png";
            Image["MonthCard"] = "Item/5.png";
            Image["DefaultGift"] = "Item/gift1.png";
            Image["FriendBtn_1"] = "UI/MainPage/u_MainPageBtn06.png";
            Image["FriendBtn_2"] = "UI/MainPage/u_MainPageBtn09.png";
            Image["SkillDisable"] = "UI/MainScene/UI/u_Equipmentbg11.png";
            Image["DefaultSoulStone"] = "UI/MainScene/UI/u_Item01.png";
            Image["EmptySoulStone"] = "UI/MainScene/UI/u_ico000.png";
            Image["MaterialPic"] = "UI/MainScene/Font/u_Font20.png";
            Image["ChoicePic"] = "UI/MainScene/Font/u_Font07.png";
            Image["UpgradePreviewPic"] = "UI/MainScene/Font/u_Font21.png";
            Image["FullEmpty"] = "UI/MainScene/UI/u_empty.png";
            Cost_RoleTrain = new Dictionary<string, int>();
            // 0x5dc is 1500.
            Cost_RoleTrain["Common"] = 0x5dc;
            Cost_RoleTrain["GoldNormal"] = 100;
            Cost_RoleTrain["GoldMedium"] = 300;
            Cost_RoleTrain["GoldSenior"] = 500;
            // In decimal the hex costs below are 5000 (BuildGodlyEquip), 20000 (SpecialBuild),
            // 1000 (CreateAlliance) and 2000 (CompoundEquip).
            Cost = new Dictionary<string, int>();
            Cost["RefreshBuildingEquip"] = 100;
            Cost["RefreshShopCost"] = 300;
            Cost["BuildGodlyEquip"] = 0x1388;
            Cost["SpecialBuild"] = 0x4e20;
            Cost["CreateRegimentTeam"] = 200;
            Cost["CreateAlliance"] = 0x3e8;
            Cost["CompoundEquip"] = 0x7d0;
            Cost["CampInspire"] = 100;
            // The keys look like constant names and the values are other key strings; both sides
            // must be spelled exactly as a caller looks them up.
            HelpKey = new Dictionary<string, string>();
            HelpKey["HELP_DEFAULT"] = "HelpDefault";
            HelpKey["HELP_MAIN"] = "Help";
            HelpKey["HELP_LEAVEMSG"] = "HelpLeaveMsg";
            HelpKey["HELP_LEAVEMSG_DETAIL"] = "HelpLeaveMsgDetail";
            HelpKey["HELP_ALLIANCE"] = "Helpalliance";
            HelpKey["HELP_FORGE"] = "HelpForge";
            HelpKey["HELP_FORGEGODLY"] = "HelpForgeGodly";
            HelpKey["HELP_REGIMENTWAR"] = "HelpRegimentwar";
            HelpKey["HELP_SKILL"] = "Helpskill";
            HelpKey["HELP_SMELT"] = "HelpSmelt";
            HelpKey["HELP_COMPOUND"] = "HelpCompound";
            HelpKey["ANNOUNCEMENT"] = "announcement";
            HelpKey["HELP_EXTEND"] = "Helpinherit";
            HelpKey["HELP_EMBED"] = "Helpinlay";
            HelpKey["HELP_ENHANCE"] = "HelpStrength";
            HelpKey["HELP_BAPTIZE"] = "HelpSuccinct";
            HelpKey["HELP_SWALLOW"] = "Helpswallow";
            HelpKey["HELP_GEM_UPGRADE"] = "Helpjewel";
            HelpKey["HELP_MARKET_ITEM"] = "HelpMarketItem";
            HelpKey["HELP_MARKET_GOLD"] = "HelpMarketGold";
            HelpKey["HELP_REGIMENTWAR_TEAM"] = "HelpRegimentwarTeam";
            HelpKey["PERSONAL_INFO"] = "HelpPersonInfo";
            HelpKey["SIGNATURE_PAGE_HELP"] = "SignatureHelp";
            HelpKey["HELP_ACT_AUTUMN"] = "HelpAutumn";
            HelpKey["HELP_GIFT"] = "HelpGift";
            HelpKey["HELP_ACTIVE"] = "HelpActive";
            HelpKey["HELP_FIGHT_NUM"] = "HelpFightNum";
            HelpKey["HELP_FRIEND"] = "HelpFriend";
            HelpKey["HELP_PVP"] = "HelpPVP";
            HelpKey["HELP_CAMP"] = "HelpCamp";
            HelpKey["HELP_TITLE"] = "HelpTitle";
            HelpKey["HELP_PvpActivity"] = "HelpPvpActivity";
            HelpKey["HELP_VIPWELFARE"] = "HelpVipWelefare";
            HelpKey["HELP_ELITEMAP"] = "HelpEliteMap";
            HelpKey["HELP_MERCENARY"] = "HelpMercenary";
            HelpKey["HELP_MERCENARYSKILL"] = "HelpMercenarySkill";
            HelpKey["HELP_MERCENARYUPSTAR"] = "HelpMercenaryUpStar";
            HelpKey["HELP_MERCENARYHALO"] = "HelpMercenaryHalo";
            HelpKey["HELP_WEEKLYCARD"] = "HelpWeeklyCard";
            HelpKey["HELP_EXPEDITION"] = "HelpExpedition";
            HelpKey["HELP_DAILYONCERECHARGE"] = "HelpDailyOnceRecharge";
            HelpKey["HELP_TIMELIMITPURCHASE"] = "HelpTimeLimitPurchas";
            HelpKey["HELP_RECHARGEREBATE"] = "HelpRechargeRebate";
            HelpKey["HELP_ROULETTE"] = "HelpRoulette";
            HelpKey["HELP_GEMCOMPOUND"] = "HelpGemCompound";
            HelpKey["HELP_SNOWTREASURE"] = "HelpSnowTreasure";
            HelpKey["HELP_SKILLENHANCE"] = "HelpSkillEnhance";
            HelpKey["HELP_TREASURERAIDER"] = "HelpTreasureRaider";
            HelpKey["HELP_TRIBEAWAED"] = "HelpCommendationTribe";
            HelpKey["HELP_WORLD_BOSS"] = "HelpWorldBoss";
            HelpKey["HELP_MAMMONGIFT"] = "HelpMammonGift";
            HelpKey["HELP_MULTIMAPLSIT"] = "HelpMultiMapList";
            HelpKey["HELP_MULTISCORESHOP"] = "HelpMultiEliteShop";
            HelpKey["HELP_MULTIROOM"] = "HelpMultiRoom";
            HelpKey["HELP_MULTIROOMLIST"] = "HelpMultiRoomList";
            HelpKey["HELP_CROSSSERVER"] = "HelpCrossServer";
            HelpKey["HELP_TogetherCompetingRedGIFT"] = "HelpTogetherCompetingRed";
            HelpKey["HELP_WealthClubGIFT"] = "HelpWealthClub";
            // This key ends with a space, so a lookup of "HELP_FINDTREASURE" without it throws
            // KeyNotFoundException.
            HelpKey["HELP_FINDTREASURE "] = "HelpFindTreasure";
            HelpKey["HELP_RANKGIFT"] = "HelpRankGift";
            HelpKey["HELP_ACHIEVEMENT"] = "HelpAchievement";
            ItemId = new Dictionary<string, int>();
            // In decimal these ids are 60001 and 90001; GodlyEquipStone is 90002.
            ItemId["EnhanceElite"] = 0xea61;
            ItemId["ChallengeTicket"] = 0x15f91;
            ItemId["GodlyEquipStone"] = 90002;
            ColorMap = new Dictionary<string, string>();
            // Each value is three space-separated components from 0 to 255, so a caller must split
            // on spaces and parse each part.
            ColorMap["COLOR_WHITE"] = "255 255 255";
            ColorMap["COLOR_GREEN"] = "4 234 101";
            ColorMap["COLOR_RED"] = "255 0 0";
            ColorMap["COLOR_YELLOW"] = "239 224 53";
            ColorMap["COLOR_QING"] = "0 255 255";
            ColorMap["COLOR_BLUE"] = "27 222 239";
            ColorMap["COLOR_PURPLE"] = "255 0 255";
            ColorMap["COLOR_ORANGE"] = "231 101 26";
            ColorMap["COLOR_GRAY"] = "127 127 127";
            ColorMap["COLOR_FRIEND_OWN"] = "2 253 32";
            ColorMap["COLOR_FRIEND_OTHER"] = "254 212 73";
            ColorMap["COLOR_DESCRIPTION_ORANGE"] = "255 192 0";
            ColorMap["COLOR_TITLE_PURPLE"] = "247 159 255";
            ColorMap["COLOR_DESCRIPTION_PURPLE"] = "238 47 255";
            ColorMap["COLOR_TITLE_BLUE"] = "114 220 255";
            ColorMap["COLOR_DESCRIPTION_BLUE"] = "0 192 255";
            LineWidth = new Dictionary<string, int>();
            // The values fall on two scales, 6 to 21 and 200 to 610, so each value must be read in
            // whatever unit its own caller uses.
            LineWidth["GodlyAttr"] = 6;
            LineWidth["EquipInfo"] = 300;
            LineWidth["EquipInfoFull"] = 400;
            LineWidth["BuildEquip"] = 13;
            LineWidth["MoreAttribute"] = 610;
            LineWidth["ItemDescribe"] = 0x12;
            LineWidth["SecondaryAttrNum"] = 8;
            LineWidth["MailContent"] = 480;
            LineWidth["BattleChat"] = 0x12;
            LineWidth["ArenaRecordContent"] = 270;
            LineWidth["PlayerTitle"] = 200;
            LineWidth["PlayerTitleDescribe"] = 380;
            LineWidth["Tip"] = 275;
            LineWidth["MercenaryHaloDescribe"] = 0x12;
            LineWidth["AchievementContent"] = 0x10;
            LineWidth["AchievementCompleteContent"] = 0x15;
            PartOrder = new Dictionary<int, int>();
            // Sorting parts 1 to 10 by PartOrder[part] gives 2, 10, 9, 8, 7, 3, 4, 1, 6, 5: part 2
            // comes first and part 5 last.
            PartOrder[2] = 1;
            PartOrder[10] = 2;
            PartOrder[9] = 3;
            PartOrder[8] = 4;
            PartOrder[7] = 5;
            PartOrder[3] = 6;
            PartOrder[4] = 7;
            PartOrder[1] = 8;
            PartOrder[6] = 9;
            PartOrder[5] = 10;
            Tag = new Dictionary<string, int>();
            // In decimal these tags are 20101, 20102, 30000, 40000, 50000, 1 and 60000; each key
            // has its own value.
            Tag["GemList"] = 0x4e85;
            Tag["HtmlLable"] = 0x4e86;
            Tag["EquipAni"] = 0x7530;
            Tag["TipLayer"] = 0x9c40;
            Tag["TipLevelUp"] = 0xc350;
            Tag["FriendBtn"] = 1;
            Tag["VoiceChatLayer"] = 0xea60;
            NewPointType = new Dictionary<string, int>();
            // The values run from -7 to -1 with no gaps.
            NewPointType["MULTI_ELITE_CLOSE"] = -7;
            NewPointType["TYPE_ARENA_RECORD_CLOSE"] = -6;
            NewPointType["TYPE_RegimentWar_NEW_CLOSE"] = -5;
            NewPointType["TYPE_ALLIANCE_NEW_CLOSE"] = -4;
            NewPointType["TYPE_GIFT_NEW_CLOSE"] = -3;
            NewPointType["TYPE_CHAT_MESSAGE_CLOSE"] = -2;
            NewPointType["TYPE_MAIL_CLOSE"] = -1;
            FreeTypeId = new Dictionary<string, int>();
            // The numbered families are consecutive, so the id can be derived from the suffix:
            // "Quality_n" is 42 + n (Quality_3 is 45), "SecondaryAttr_n" is 56 + n,
            // "SecondaryAttr_n_1" is 69 + n, and "TipName_n" is 92 + n.
            FreeTypeId["Quality_1"] = 0x2b;
            FreeTypeId["Quality_2"] = 0x2c;
            FreeTypeId["Quality_3"] = 0x2d;
            FreeTypeId["Quality_4"] = 0x2e;
            FreeTypeId["Quality_5"] = 0x2f;
            FreeTypeId["EquipCondition"] = 0x30;
            // The "_F" and later suffixed entries sit in the 800s (800, 801, 803 to 808), separate
            // from the low range used by most other keys.
            FreeTypeId["EquipCondition_F"] = 800;
            FreeTypeId["EquipGrade"] = 0x31;
            FreeTypeId["MainAttr"] = 50;
            FreeTypeId["GodlyAttr"] = 0x33;
            FreeTypeId["GodlyActiveAttr"] = 0x34;
            FreeTypeId["GodlyUnactiveAttr"] = 0x35;
            FreeTypeId["GemInfo"] = 0x36;
            FreeTypeId["SecondaryAttr_1"] = 0x39;
            FreeTypeId["SecondaryAttr_2"] = 0x3a;
            FreeTypeId["SecondaryAttr_3"] = 0x3b;
            FreeTypeId["SecondaryAttr_4"] = 60;
            FreeTypeId["SecondaryAttr_5"] = 0x3d;
            FreeTypeId["LvNameProf"] = 0x3f;
            FreeTypeId["EquipInfoWrap"] = 0x40;
            FreeTypeId["FullGodlyAttr"] = 0x41;
            FreeTypeId["EquipCondition_1"] = 0x42;
            FreeTypeId["EquipCondition_1_F"] = 0x321;
            FreeTypeId["EquipGrade_1"] = 0x43;
            FreeTypeId["MainAttr_1"] = 0x44;
            FreeTypeId["GodlyAttr_1"] = 0x45;
            FreeTypeId["SecondaryAttr_1_1"] = 70;
            FreeTypeId["SecondaryAttr_2_1"] = 0x47;
            FreeTypeId["SecondaryAttr_3_1"] = 0x48;
            FreeTypeId["SecondaryAttr_4_1"] = 0x49;
            FreeTypeId["SecondaryAttr_5_1"] = 0x4a;
            FreeTypeId["GodlyNextStarAttr"] = 0x4b;
            FreeTypeId["FullGodlyAttr_1"] = 0x4c;
            FreeTypeId["EquipGradeMax"] = 0x4e;
            FreeTypeId["EquipSuitName"] = 0x4f;
            FreeTypeId["EquipSuitAttrs1"] = 80;
            FreeTypeId["EquipSuitAttrs2"] = 0x323;
            FreeTypeId["EquipSuitAttrs3"] = 0x324;
            FreeTypeId["EquipSuitAttrs4"] = 0x325;
            FreeTypeId["EquipSuitAttrs5"] = 0x326;
            FreeTypeId["EvoMain1"] = 0x327;
            FreeTypeId["EvoMain2"] = 0x328;
            FreeTypeId["EquipSuitAttrsF"] = 0x51;
            FreeTypeId["EquipSuitAttrs"] = 0x52;
            FreeTypeId["QMGJ_CDK"] = 0x54;
            FreeTypeId["TipCommon"] = 0x55;
            FreeTypeId["TipBuyEquip"] = 0x56;
            FreeTypeId["TipCondition"] = 0x57;
            FreeTypeId["TipName_1"] = 0x5d;
            FreeTypeId["TipName_2"] = 0x5e;
            FreeTypeId["TipName_3"] = 0x5f;
            FreeTypeId["TipName_4"] = 0x60;
            FreeTypeId["TipName_5"] = 0x61;
            FreeTypeId["TipSmeltEquip"] = 0x62;
            FreeTypeId["TipStarEquip"] = 0x66;
            FreeTypeId["TipForGuild"] = 0x259;
            FreeTypeId["WeekCardRemainTime"] = 100;
            FreeTypeId["ExpeditionLimit"] = 0x65;
            FreeTypeId["MecenaryUpStepFormat"] = 0x67;
            FreeTypeId["MecenaryUpStepFormat1"] = 0x68;
            FreeTypeId["ExpeditionContribute"] = 0x1f5;
            FreeTypeId["ActRoulette"] = 0x191;
            FreeTypeId["AB_ViewBattleInfo"] = 0x3e9;
            FreeTypeId["VoiceChatMan"] = 0x2bf;
            FreeTypeId["VoiceChatWoman"] = 0x2c0;
            Color = new Dictionary<string, Dictionary<int, int>>();
            // "Own" and "Grey" have three equal components, 255 and 185 (0xb9); "LackRed" is 255,
            // 0, 0.
            Color["Lack"] = new Dictionary<int, int>();
            Color["Lack"][1] = 0xf6;
            Color["Lack"][2] = 0x36;
            Color["Lack"][3] = 0x45;
            Color["Own"] = new Dictionary<int, int>();
            Color["Own"][1] = 0xff;
            Color["Own"][2] = 0xff;
            Color["Own"][3] = 0xff;
            Color["Grey"] = new Dictionary<int, int>();
            Color["Grey"][1] = 0xb9;
            Color["Grey"][2] = 0xb9;
            Color["Grey"][3] = 0xb9;
            Color["LackRed"] = new Dictionary<int, int>();
            Color["LackRed"][1] = 0xff;
            Color["LackRed"][2] = 0;
            Color["LackRed"][3] = 0;
            Count = new Dictionary<string, int>();
            // "PartTotal" is 10, the number of keys in PartOrder and the length of
            // EquipPartWeight.
            Count["PieceToMerge"] = 10;
            Count["PartTotal"] = 10;
            Count["MinActivity"] = 5;
            Margin = new Dictionary<string, int>();
            Margin["EquipInfo"] = 10;
            Margin["EquipSelect"] = 5;
            Margin["EquipSelectBottom"] = 0;
            WordSizeLimit = new Dictionary<string, int>();
            WordSizeLimit["RoleNameLimit"] = 4;
            VipLevelPic = new Dictionary<int, string>();
            // Key n maps to the same path as Image["Vip"] with n put in place of %d.
            VipLevelPic[0] = "UI/MainScene/Font/u_vip0.png";
            VipLevelPic[1] = "UI/MainScene/Font/u_vip1.png";
            VipLevelPic[2] = "UI/MainScene/Font/u_vip2.png";
            VipLevelPic[3] = "UI/MainScene/Font/u_vip3.png";
            VipLevelPic[4] = "UI/MainScene/Font/u_vip4.png";
            VipLevelPic[5] = "UI/MainScene/Font/u_vip5.png";
            VipLevelPic[6] = "UI/MainScene/Font/u_vip6.png";
            VipLevelPic[7] = "UI/MainScene/Font/u_vip7.png";
            VipLevelPic[8] = "UI/MainScene/Font/u_vip8.png";
            VipLevelPic[9] = "UI/MainScene/Font/u_vip9.png";
            VipLevelPic[10] = "UI/MainScene/Font/u_vip10.png";
            VipLevelPic[11] = "UI/MainScene/Font/u_vip11.png";
            VipLevelPic[12] = "UI/MainScene/Font/u_vip12.png";
            VipLevelPic[13] = "UI/MainScene/Font/u_vip13.png";
            VipLevelPic[14] = "UI/MainScene/Font/u_vip14.png";
            VipLevelPic[15] = "UI/MainScene/Font/u_vip15.png";
            RechargeItemFrame = new Dictionary<int, string>();
            // Only keys 2 to 6 exist; frames for 0 or 1 throw on indexer lookup.
            RechargeItemFrame[2] = "UI/MainScene/UI/u_Icobg08.png";
            RechargeItemFrame[3] = "UI/MainScene/UI/u_Icobg09.png";
            RechargeItemFrame[4] = "UI/MainScene/UI/u_Icobg10.png";
            RechargeItemFrame[5] = "UI/MainScene/UI/u_Icobg11.png";
            RechargeItemFrame[6] = "UI/MainScene/UI/u_Icobg12.png";
            BattleChatColor = new Dictionary<string, string>();
            BattleChatColor["system"] = "0 0 0";
            // Lookups must use "ystemContent" exactly as written here, since the comparer is
            // ordinal and case-sensitive.
            BattleChatColor["ystemContent"] = "246 51 69";
            BattleChatColor["nameMan"] = "41 81 239";
            BattleChatColor["nameWoman"] = "214 44 247";
            BattleChatColor["content"] = "0 0 0";
            WordExchangeReward = new Dictionary<int, Dictionary<string, int>>();
            // Across keys 1 to 11, "r" rises by one from 16 (0x10) to 26 (0x1a); "d" rises by two
            // from 1 to 19 through key 10, and key 11 holds 20.
            WordExchangeReward[1] = new Dictionary<string, int>();
            WordExchangeReward[1]["d"] = 1;
            WordExchangeReward[1]["r"] = 0x10;
            WordExchangeReward[2] = new Dictionary<string, int>();
            WordExchangeReward[2]["d"] = 3;
            WordExchangeReward[2]["r"] = 0x11;
            WordExchangeReward[3] = new Dictionary<string, int>();
            WordExchangeReward[3]["d"] = 5;
            WordExchangeReward[3]["r"] = 0x12;
            WordExchangeReward[4] = new Dictionary<string, int>();
            WordExchangeReward[4]["d"] = 7;
            WordExchangeReward[4]["r"] = 0x13;
            WordExchangeReward[5] = new Dictionary<string, int>();
            WordExchangeReward[5]["d"] = 9;
            WordExchangeReward[5]["r"] = 20;
            WordExchangeReward[6] = new Dictionary<string, int>();
            WordExchangeReward[6]["d"] = 11;
            WordExchangeReward[6]["r"] = 0x15;
            WordExchangeReward[7] = new Dictionary<string, int>();
            WordExchangeReward[7]["d"] = 13;
            WordExchangeReward[7]["r"] = 0x16;
            WordExchangeReward[8] = new Dictionary<string, int>();
            WordExchangeReward[8]["d"] = 15;
            WordExchangeReward[8]["r"] = 0x17;
            WordExchangeReward[9] = new Dictionary<string, int>();
            WordExchangeReward[9]["d"] = 0x11;
            WordExchangeReward[9]["r"] = 0x18;
            WordExchangeReward[10] = new Dictionary<string, int>();
            WordExchangeReward[10]["d"] = 0x13;
            WordExchangeReward[10]["r"] = 0x19;
            WordExchangeReward[11] = new Dictionary<string, int>();
            WordExchangeReward[11]["d"] = 20;
            WordExchangeReward[11]["r"] = 0x1a;
            GodlyEquipAni = new Dictionary<string, string>();
            GodlyEquipAni["First"] = "EquipAni01.ccbi";
            GodlyEquipAni["Second"] = "EquipAni02.ccbi";
            GodlyEquipAni["Double"] = "EquipAni03.ccbi";
            SpineAvatar = new Dictionary<int, Dictionary<int, string>>();
            // The key 2 entry equals the key 1 path without its "Spine/" prefix, for example
            // "Spine/Man_Warrior" and "Man_Warrior".
            SpineAvatar[1] = new Dictionary<int, string>();
            SpineAvatar[1][1] = "Spine/Man_Warrior";
            SpineAvatar[1][2] = "Man_Warrior";
            SpineAvatar[2] = new Dictionary<int, string>();
            SpineAvatar[2][1] = "Spine/Man_Hunter";
            SpineAvatar[2][2] = "Man_Hunter";
            SpineAvatar[3] = new Dictionary<int, string>();
            SpineAvatar[3][1] = "Spine/Man_Master";
            SpineAvatar[3][2] = "Man_Master";
            SpineAvatar[4] = new Dictionary<int, string>();
            SpineAvatar[4][1] = "Spine/Woman_Warrior";
            SpineAvatar[4][2] = "Woman_Warrior";
            SpineAvatar[5] = new Dictionary<int, string>();
            SpineAvatar[5][1] = "Spine/Woman_Hunter";
            SpineAvatar[5][2] = "Woman_Hunter";
            SpineAvatar[6] = new Dictionary<int, string>();
            SpineAvatar[6][1] = "Spine/Woman_Master";
            SpineAvatar[6][2] = "Woman_Master";
            SpineCCBI = new Dictionary<int, string>();
            // Uses the same keys 1 to 6 as SpineAvatar, so a key valid in one is valid in the
            // other.
            SpineCCBI[1] = "HeroWarrior_Man.ccbi";
            SpineCCBI[2] = "HeroHunter_Man.ccbi";
            SpineCCBI[3] = "HeroMaster_Man.ccbi";
            SpineCCBI[4] = "HeroWarrior_Woman.ccbi";
            SpineCCBI[5] = "HeroHunter_Woman.ccbi";
            SpineCCBI[6] = "HeroMaster_Woman.ccbi";
            CampWar = new Dictionary<string, int>();
            CampWar["basicRep"] = 10;
            CampWar["basicCoin"] = 50;
            CampWar["reportMax"] = 30;
            // 0xbb8 is 3000.
            CampWar["GapSecond"] = 0xbb8;
            NewbieGuide = new Dictionary<string, string>();
            NewbieGuide["FirstFight"] = "newbieGuide_firstFight";
            NewbieGuide["FirstFailBoss"] = "newbieGuide_firstFailBoss";
            NewbieGuide["FirstSmelt"] = "newbieGuide_firstSmelt";
            NewbieGuide["FirstSkill"] = "newbieGuide_firstSkill";
            NewbieGuide["FirstFightBoss"] = "newbieGuide_firstFightBoss";
            MercenaryBackgroundPic = new Dictionary<int, string>();
            // Only keys 7, 8 and 9 exist; any other key throws on indexer lookup.
            MercenaryBackgroundPic[7] = "UI/Program/MercenaryWarrior_3.png";
            MercenaryBackgroundPic[8] = "UI/Program/MercenaryHunter_3.png";
            MercenaryBackgroundPic[9] = "UI/Program/MercenaryMaster_3.png";
            MercenarySkillState = new Dictionary<string, string>();
            MercenarySkillState["forbidden"] = "UI/MainScene/UI/u_Equipmentbg11.png";
            MercenarySkillState["canSelect"] = "UI/MainScene/Font/u_Font07.png";
            GemUpgradeLevelLimit = new Dictionary<string, int>();
            // Two limits, 4 and 9, under separate keys; callers pick the bound they need by key.
            GemUpgradeLevelLimit["lowLevelLimit"] = 4;
            GemUpgradeLevelLimit["highLevelLimit"] = 9;
            Act_RouletteVariable = new Dictionary<string, double>();
            // All four values are doubles, 20, 500, 6.5 and 3.
            Act_RouletteVariable["lotteryTimes"] = 20.0;
            Act_RouletteVariable["goldForOnceLottery"] = 500.0;
            Act_RouletteVariable["delayTime"] = 6.5;
            Act_RouletteVariable["rotateRate"] = 3.0;
            VoiceChat = new Dictionary<string, string>();
            VoiceChat["minMillseconds"] = "1000";
            VoiceChat["maxMillseconds"] = "15000";
            VoiceChat["rootPath"] = "audio";
            // "faceSign" is stored as plain text; nothing here compiles or applies it as a
            // pattern.
            VoiceChat["faceSign"] = "/%d+/";
            VoiceChat["lineNum"] = "18";
            ChatFace = new Dictionary<int, string>();
            // Key n maps to Expression_ followed by n padded to two digits, so key 7 gives
            // Expression_07.png and key 20 gives Expression_20.png; only keys 1 to 20 exist.
            ChatFace[1] = "UI/Animation/Expression/Expression_01.png";
            ChatFace[2] = "UI/Animation/Expression/Expression_02.png";
            ChatFace[3] = "UI/Animation/Expression/Expression_03.png";
            ChatFace[4] = "UI/Animation/Expression/Expression_04.png";
            ChatFace[5] = "UI/Animation/Expression/Expression_05.png";
            ChatFace[6] = "UI/Animation/Expression/Expression_06.png";
            ChatFace[7] = "UI/Animation/Expression/Expression_07.png";
            ChatFace[8] = "UI/Animation/Expression/Expression_08.png";
            ChatFace[9] = "UI/Animation/Expression/Expression_09.png";
            ChatFace[10] = "UI/Animation/Expression/Expression_10.png";
            ChatFace[11] = "UI/Animation/Expression/Expression_11.png";
            ChatFace[12] = "UI/Animation/Expression/Expression_12.png";
            ChatFace[13] = "UI/Animation/Expression/Expression_13.png";
            ChatFace[14] = "UI/Animation/Expression/Expression_14.png";
            ChatFace[15] = "UI/Animation/Expression/Expression_15.png";
            ChatFace[0x10] = "UI/Animation/Expression/Expression_16.png";
            ChatFace[0x11] = "UI/Animation/Expression/Expression_17.png";
            ChatFace[0x12] = "UI/Animation/Expression/Expression_18.png";
            ChatFace[0x13] = "UI/Animation/Expression/Expression_19.png";
            ChatFace[20] = "UI/Animation/Expression/Expression_20.png";
            GoldCostForBaptize = new Dictionary<int, int>();
            // Keys 0 to 2 map to 100, 200 and 300; key 3 or higher throws on indexer lookup.
            GoldCostForBaptize[0] = 100;
            GoldCostForBaptize[1] = 200;
            GoldCostForBaptize[2] = 300;
            FriendNameLenLimit = new Dictionary<string, int>();
            FriendNameLenLimit["strLen"] = 5;
            ABGuildBufferInfo = new Dictionary<int, Dictionary<string, int>>();
            ABGuildBufferInfo[1] = new Dictionary<string, int>();
            // All five entries share "type" 10000 (0x2710) and "count" 0, and differ only in
            // "itemId", which runs from 2002 to 2006 (0x7d2 to 0x7d6).
            ABGuildBufferInfo[1]["type"] = 0x2710;
            ABGuildBufferInfo[1]["count"] = 0;
            ABGuildBufferInfo[1]["itemId"] = 0x7d2;
            ABGuildBufferInfo[2] = new Dictionary<string, int>();
            ABGuildBufferInfo[2]["type"] = 0x2710;
            ABGuildBufferInfo[2]["count"] = 0;
            ABGuildBufferInfo[2]["itemId"] = 0x7d3;
            ABGuildBufferInfo[3] = new Dictionary<string, int>();
            ABGuildBufferInfo[3]["type"] = 0x2710;
            ABGuildBufferInfo[3]["count"] = 0;
            ABGuildBufferInfo[3]["itemId"] = 0x7d4;
            ABGuildBufferInfo[4] = new Dictionary<string, int>();
            ABGuildBufferInfo[4]["type"] = 0x2710;
            ABGuildBufferInfo[4]["count"] = 0;
            ABGuildBufferInfo[4]["itemId"] = 0x7d5;
            ABGuildBufferInfo[5] = new Dictionary<string, int>();
            ABGuildBufferInfo[5]["type"] = 0x2710;
            ABGuildBufferInfo[5]["count"] = 0;
            ABGuildBufferInfo[5]["itemId"] = 0x7d6;
            ABGuildBackgroundImg = new Dictionary<string, string>();
            ABGuildBackgroundImg["DefaultRight"] = "UI/MainScene/Button/b_Blue06.png";
            ABGuildBackgroundImg["DefaultLeft"] = "UI/MainScene/Button/b_Pink04.png";
            ABGuildBackgroundImg["Mine"] = "UI/MainScene/Button/b_Yellow03.png";
            MultiEliteResult = new Dictionary<int, string>();
            // Keys 1 to 4 each map to a different image; any other key throws on indexer lookup.
            MultiEliteResult[1] = "UI/MainScene/Font/u_EnglishAlphabetC.png";
            MultiEliteResult[2] = "UI/MainScene/Font/u_EnglishAlphabetB.png";
            MultiEliteResult[3] = "UI/MainScene/Font/u_EnglishAlphabetA.png";
            MultiEliteResult[4] = "UI/MainScene/Font/u_EnglishAlphabetS.png";
            WorldBoss = new Dictionary<int, Dictionary<string, string>>();
            WorldBoss[1] = new Dictionary<string, string>();
            // Unlike the Battlefield names, this name is a literal string and does not go through
            // common.getLanguageString.
            WorldBoss[1]["name"] = "年兽";
            WorldBoss[1]["level"] = "888";
            WorldBossPic = new Dictionary<string, string>();
            WorldBossPic["normal"] = "UI/MainScene/Button/u_MainPageBtn11.png";
            WorldBossPic["beast"] = "UI/MainScene/Button/u_MainPageBtn12.png";
            EquipEvolutionMaterial = new Dictionary<string, Dictionary<int, int>>();
            // Same shape as the Color table: "Enough" is 255, 255, 255 and "Short" is 255, 60, 74.
            EquipEvolutionMaterial["Enough"] = new Dictionary<int, int>();
            EquipEvolutionMaterial["Enough"][1] = 0xff;
            EquipEvolutionMaterial["Enough"][2] = 0xff;
            EquipEvolutionMaterial["Enough"][3] = 0xff;
            EquipEvolutionMaterial["Short"] = new Dictionary<int, int>();
            EquipEvolutionMaterial["Short"][1] = 0xff;
            EquipEvolutionMaterial["Short"][2] = 60;
            EquipEvolutionMaterial["Short"][3] = 0x4a;
            CSAnimalPic = new Dictionary<int, string>();
            // Keys run from 2 to 28 and some pairs share an image: 4 and 5, 7 and 8, 10 and 11, 13
            // and 14, 17 and 18, 20 and 21, 23 and 24, and 26 and 27. That leaves 27 keys on 19
            // distinct files.
            CSAnimalPic[2] = "UI/CrossServerWar/u_CrossServerWarLab01.png";
            CSAnimalPic[3] = "UI/CrossServerWar/u_CrossServerWarLab02.png";
            CSAnimalPic[4] = "UI/CrossServerWar/u_CrossServerWarLab03.png";
            CSAnimalPic[5] = "UI/CrossServerWar/u_CrossServerWarLab03.png";
            CSAnimalPic[6] = "UI/CrossServerWar/u_CrossServerWarLab04.png";
            CSAnimalPic[7] = "UI/CrossServerWar/u_CrossServerWarLab05.png";
            CSAnimalPic[8] = "UI/CrossServerWar/u_CrossServerWarLab05.png";
            CSAnimalPic[9] = "UI/CrossServerWar/u_CrossServerWarLab06.png";
            CSAnimalPic[10] = "UI/CrossServerWar/u_CrossServerWarLab07.png";
            CSAnimalPic[11] = "UI/CrossServerWar/u_CrossServerWarLab07.png";
            CSAnimalPic[12] = "UI/CrossServerWar/u_CrossServerWarLab08.png";
            CSAnimalPic[13] = "UI/CrossServerWar/u_CrossServerWarLab09.png";
            CSAnimalPic[14] = "UI/CrossServerWar/u_CrossServerWarLab09.png";
            CSAnimalPic[0x0f] = "UI/CrossServerWar/u_CrossServerWarLab10.png";
            CSAnimalPic[0x10] = "UI/CrossServerWar/u_CrossServerWarLab11.png";
            CSAnimalPic[0x11] = "UI/CrossServerWar/u_CrossServerWarLab12.png";
            CSAnimalPic[0x12] = "UI/CrossServerWar/u_CrossServerWarLab12.png";
            CSAnimalPic[0x13] = "UI/CrossServerWar/u_CrossServerWarLab13.png";
            CSAnimalPic[20] = "UI/CrossServerWar/u_CrossServerWarLab14.png";
            CSAnimalPic[0x15] = "UI/CrossServerWar/u_CrossServerWarLab14.png";
            CSAnimalPic[0x16] = "UI/CrossServerWar/u_CrossServerWarLab15.png";
            CSAnimalPic[0x17] = "UI/CrossServerWar/u_CrossServerWarLab16.png";
            CSAnimalPic[0x18] = "UI/CrossServerWar/u_CrossServerWarLab16.png";
            CSAnimalPic[0x19] = "UI/CrossServerWar/u_CrossServerWarLab17.png";
            CSAnimalPic[0x1a] = "UI/CrossServerWar/u_CrossServerWarLab18.png";
            CSAnimalPic[0x1b] = "UI/CrossServerWar/u_CrossServerWarLab18.png";
            CSAnimalPic[0x1c] = "UI/CrossServerWar/u_CrossServerWarLab19.png";
            CSRankPic = new Dictionary<int, string>();
            // Keys 3 and 4 share the Trophy06 image, so five keys use four files.
            CSRankPic[1] = "UI/MainScene/u_Trophy04.png";
            CSRankPic[2] = "UI/MainScene/u_Trophy05.png";
            CSRankPic[3] = "UI/MainScene/u_Trophy06.png";
            CSRankPic[4] = "UI/MainScene/u_Trophy06.png";
            CSRankPic[5] = "UI/MainScene/u_Trophy07.png";
            BossParam = new Dictionary<string, int>();
            // Three integers: 2, 20 and 100.
            BossParam["FreeTimePerWeek"] = 2;
            BossParam["InspirePercent"] = 20;
            BossParam["InspireCost"] = 100;
            InspireRewardPercent = new Dictionary<int, int>();
            // Builds keys 0 to 25 (0x1a is 26), each mapped to itself, so InspireRewardPercent[7]
            // is 7. Add throws on a duplicate key, but the loop counter never repeats.
            for (int i = 0; i < 0x1a; i++)
            {
                InspireRewardPercent.Add(i, i);
            }
            InspireCostDiamond = new Dictionary<int, int>();
            // Keys 0 to 4, each holding 20; an index of 5 or more throws on lookup.
            for (int j = 0; j < 5; j++)
            {
                InspireCostDiamond.Add(j, 20);
            }
            InspireBloodEnhancePercent = new Dictionary<int, int>();
            // Keys 0 to 4, each holding 10, the same range as InspireCostDiamond.
            for (int k = 0; k < 5; k++)
            {
                InspireBloodEnhancePercent.Add(k, 10);
            }
            InspireAttactEnhancePercent = new Dictionary<int, int>();
            // Keys 0 to 4, each holding 10, the same shape as the table above.
            for (int m = 0; m < 5; m++)
            {
                InspireAttactEnhancePercent.Add(m, 10);
            }
            // Each entry pairs a localized name with an attribute id and a value. The ids 2103,
            // 2104 and 2009 (0x7d9) also appear in Part2GodlyAttr_2.
            Battlefield = new Dictionary<int, BattlefieldInfo>();
            // getLanguageString is called here, during type initialization, with an empty argument
            // array; its result becomes the entry's Name.
            Battlefield.Add(1, new BattlefieldInfo(common.getLanguageString("@ABTeamName1", new object[0]), 2103, 30));
            Battlefield.Add(2, new BattlefieldInfo(common.getLanguageString("@ABTeamName2", new object[0]), 2104, 30));
            Battlefield.Add(3, new BattlefieldInfo(common.getLanguageString("@ABTeamName3", new object[0]), 0x7d9, 15));
        }

        /// <summary>
        /// Clamps the index instead of throwing: a negative count returns the first entry, a count
        /// from 0 to 8 returns that entry, and a higher count returns the last entry. For example,
        /// times -1 gives 100, times 3 gives 500, and times 20 gives 2000 (0x7d0). Called from
        /// outside the constructor, the array is already set, because the type initializer finishes
        /// before any static method runs.
        /// </summary>
        public static int GetUpgradeMercenaryCost(int times)
        {
            if (times < 0)
            {
                return UpgradeMercenaryCost[0];
            }
            if (times < UpgradeMercenaryCost.Length)
            {
                return UpgradeMercenaryCost[times];
            }
            return UpgradeMercenaryCost[UpgradeMercenaryCost.Length - 1];
        }

        /// <summary>
        /// Static initializers run in declaration order, so this constructor call runs after the
        /// dictionary fields (which have no initializers) exist but before every field declared
        /// below it is set. The constructor must not read those later fields, which are still null
        /// or zero at that point, or assign them, since their own initializers run afterward and
        /// overwrite the value.
        /// </summary>
        public static readonly GameConfig instance = new GameConfig();
        public static string Default_NewMsgKey = "NewMessageKey";
        public static string[] Image_GemIcon = new string[] { "UI/MainScene/Common/u_Gem01.png", "UI/MainScene/Common/u_Gem02.png", "UI/MainScene/Common/u_Gem03.png", "UI/MainScene/Common/u_Gem04.png" };
        /// <summary>
        /// Ten entries, indexes 0 to 9, matching the ten parts counted by Count["PartTotal"].
        /// </summary>
        public static int[] EquipPartWeight = new int[] { 2, 2, 0, 1, 1, 3, 4, 4, 2, 3 };
        /// <summary>
        /// Nine costs in rising order, 100 to 2000; GetUpgradeMercenaryCost reads it with its index
        /// clamped to 0 through 8.
        /// </summary>
        public static int[] UpgradeMercenaryCost = new int[] { 100, 200, 300, 500, 700, 0x3e8, 0x514, 0x640, 0x7d0 };
        public static int TeamBattleLimit = 0x5dc;
        public static int intFightLogSlotWidth = 10;
        public static int intOfflineSlotWidth = 10;
        public static int bossWipeSlotWidth = 5;
        public static int InspireRewardPerTime = 1;
        public static int ALLIANCE_OPEN_LEVEL = 12;
        public static int ELITEMAP_OPEN_LEVEL = 30;
        public static int BroadcastLastTime = 0xea60;
        /// <summary>
        /// Six ids from 10002 to 10007 (0x2712 to 0x2717).
        /// </summary>
        public static int[] WordExchangeConsume = new int[] { 0x2712, 0x2713, 0x2714, 0x2715, 0x2716, 0x2717 };
        public static int ChatMsgMaxSize = 50;
        public static int MsgBoxMaxSize = 20;
        public static int CampAutoRegisterVip = 4;
        public static int WordRecycleRewardId = 15;
        /// <summary>
        /// Eleven entries, where index 0 holds 0 and indexes 1 to 10 hold 1001 to 1010 (0x3e9 to
        /// 0x3f2); an index of 11 or more throws IndexOutOfRangeException.
        /// </summary>
        public static int[] Part2GodlyAttr_1 = new int[] { 0, 0x3e9, 0x3ea, 0x3eb, 0x3ec, 0x3ed, 0x3ee, 0x3ef, 0x3f0, 0x3f1, 0x3f2 };
        /// <summary>
        /// Same length and layout as Part2GodlyAttr_1: index 0 holds 0, and indexes 1 to 10 hold
        /// the nonzero ids.
        /// </summary>
        public static int[] Part2GodlyAttr_2 = new int[] { 0, 2001, 2104, 2006, 2008, 2009, 2010, 2103, 2007, 2005, 2002 };
        public static int GodlyAttrPureNum = 0x15;
        public static bool ShowSpineAvatar = true;
        public static int CurrentOpenMaxMap = 0x4b;
        public static int CurrentOpenMaxMultiMap = 15;
        /// <summary>
        /// Index equals value for 0 to 4, so a quality of 5 or 6, both valid keys in QualityColor,
        /// throws IndexOutOfRangeException here.
        /// </summary>
        public static int[] Quality2AttrNum = new int[] { 0, 1, 2, 3, 4 };
        public static int MercenaryMaxStar = 10;
        public static int MerHaloMaxLevel = 10;
        public static int BattleResultGap = 0x19;
        public static int ShowStepStar = 1;
        /// <summary>
        /// Five consecutive ids, 90002 to 90006 (0x15f92 to 0x15f96).
        /// </summary>
        public static int[] SoulStoneIds = new int[] { 0x15f92, 0x15f93, 0x15f94, 0x15f95, 0x15f96 };
        /// <summary>
        /// Hex color strings that keep their leading '#', indexed 0 to 2.
        /// </summary>
        public static string[] titleColor = new string[] { "#0964fa", "#fa09f2", "#fed205" };
        public static int StoneAndEquipSpeLevel = 10;
        /// <summary>
        /// Index 0 is a path and index 1 its last segment, the same pairing SpineAvatar stores
        /// under inner keys 1 and 2.
        /// </summary>
        public static string[] WorldBoss_SpineAvatar = new string[] { "Spine/YearMonster", "YearMonster" };
        public static int WorldBossCostNormal = 2;
        public static int EquipSelectCurContentHeight = 200;
        public static string StarPicPath = "UI/MainScene/UI/u_Decoration12.png";
        public static int wealthClubMaxNum = 150;
        /// <summary>
        /// Both award strings are comma-separated groups of three underscore-separated integers, so
        /// a reader splits on ',' and then on '_' and parses each of the three parts.
        /// </summary>
        public static string FirstRechargeAwardStr = "30000_90006_3,30000_90009_3,30000_10001_10";
        public static string BeastGiftAwardStr = "30000_90011_10,30000_90012_3,30000_50003_10";
        public static int BuyBeastCost = 18888;
        public static int BeastId = 7;
        /// <summary>
        /// Three costs indexed 0 to 2: 200, 2000 (0x7d0) and 10000 (0x2710).
        /// </summary>
        public static int[] LotteryCost = new int[] { 200, 0x7d0, 0x2710 };
        /// <summary>
        /// The four background paths come in left and right, win and lose pairs; the lose file
        /// names add a "B" suffix to the matching win file.
        /// </summary>
        public static string CSBattlePlayerBg_Left_Win = "UI/CrossServerWar/u_CrossServerWarBPRewardBG00.png";
        public static string CSBattlePlayerBg_Left_Lose = "UI/CrossServerWar/u_CrossServerWarBPRewardBG00B.png";
        public static string CSBattlePlayerBg_Right_Win = "UI/CrossServerWar/u_CrossServerWarBPRewardBG01.png";
        public static string CSBattlePlayerBg_Right_Lose = "UI/CrossServerWar/u_CrossServerWarBPRewardBG01B.png";
        public static string CSBattleEmpty_Icon = "UI/CrossServerWar/u_ico000.png";
        public static string CSBattle_Win_Icon = "UI/CrossServerWar/u_CrossServerWarEventsWin.png";
        public static string CSBattle_Lose_Icon = "UI/CrossServerWar/u_CrossServerWarEventsLose.png";
        public static string CSBattle_NoPlayer_Icon = "UI/CrossServerWar/u_CrossServerWarItem01.png";
        public static int ChangeNameCost = 0x3e8;
        public static int singnatureLenLimit = 15;
        public static int GuildNameLeast = 2;
        public static int GuildNameMost = 6;

        /// <summary>
        /// Plain holder built only for the Battlefield table; its fields are public and writable,
        /// so a change made through one Battlefield lookup is seen by every later lookup of that
        /// entry.
        /// </summary>
        public class BattlefieldInfo
        {
            public BattlefieldInfo(string name, int attrId, int value)
            {
                this.Name = name;
                this.AttrId = attrId;
                this.Value = value;
            }

            /// <summary>
            /// Name holds the localized text returned at type initialization; a later change of
            /// language does not refresh it.
            /// </summary>
            public string Name;
            public int AttrId;
            public int Value;
        }
    }
}
