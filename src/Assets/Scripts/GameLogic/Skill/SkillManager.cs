/*
 * Tracks the player's and mercenaries' skills and sends skill upgrade requests. Server messages
 * fill the equipped slot lists for three modes and a per-mercenary slot list. The server's
 * owned-skill records are grouped by role and rebuilt lazily, and the static skill table is
 * grouped by mercenary the same way. Lookups translate between a skill id and its item id, level
 * and exp. OnUpgrade combines these lookups with the enhance table to check limits before it sends
 * the request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Welrovo.GameData;
using Welrovo.Game;
using ProtoBuf;
using ProtoFiles;
using Welrovo.Util;
using UI;
using DataCache;

namespace Assets.Scripts.GameLogic.Skill
{
    class SkillManager
    {
        /// <summary>
        /// Single shared instance; every caller reads and writes the same lists and caches through
        /// it.
        /// </summary>
        public static readonly SkillManager instance = new SkillManager();

        /// <summary>
        /// Slot lists are rebuilt on each setSkillListInfo from SkillId1, SkillId2 and SkillId3 in
        /// that order; a 0 entry is an empty slot.
        /// </summary>
        private List<int> fightSkillList = new List<int>();
        private List<int> arenaSkillList = new List<int>();
        private List<int> defenseSkillList = new List<int>();
        /// <summary>
        /// Per role: true when its last message held an empty (0) slot, false otherwise.
        /// </summary>
        private Dictionary<int, bool> _skillState = new Dictionary<int, bool>();

        /// <summary>
        /// Record count seen at the last rebuild of OpenSkillList; 0 means the rebuild has not run
        /// or the server reported no records.
        /// </summary>
        private int _skillCount = 0;
        /// <summary>
        /// Role id to that mercenary's slot skill ids, replaced wholesale by each
        /// onRecieveMerSkillList.
        /// </summary>
        private Dictionary<int, List<int>> _mercenarySkill = new Dictionary<int, List<int>>();
        /// <summary>
        /// Role id to every static SkillData whose roleid field names that role; filled by
        /// ClassifyMercenarySkill.
        /// </summary>
        private Dictionary<int, List<SkillData>> _mercenaryAllSkill = new Dictionary<int, List<SkillData>>();

        /// <summary>
        /// Role id to the server's SkillInfo records for that role, built by
        /// classifyOpenSkillDataFromC.
        /// </summary>
        private Dictionary<int, List<SkillInfo>> OpenSkillList = new Dictionary<int, List<SkillInfo>>(); 

        public SkillManager()
        {

        }

        /// <summary>
        /// 升级技能使用这个技能id， 用于hp_skill_levelup返回时弹升级面板
        /// </summary>
        public int currentUpSkillId
        {
            get;
            set;
        }

        public int currentSelectedRoleId
        {
            get;
            set;
        }

        #region 佣兵技能相关接口
        //把所有佣兵的技能分类存储到一个以roleid为key,技能数据list为值的字典中。
        //调用顺序要保证在读取完tblSkill数据之后。
        public void ClassifyMercenarySkill()
        {
            // Cleared first so a repeat call rebuilds instead of appending duplicates.
            _mercenaryAllSkill.Clear();
            foreach (var item in GameData<SkillData>.dataMap)
            {
                // roleid holds comma-separated ids, so "3,7" files the same SkillData under both 3
                // and 7; text that fails to parse and ids of 0 or below are skipped.
                string[] skills = item.Value.roleid.Split(',');
                for (int i = 0; i < skills.Length; i++)
                {
                    int mercenaryID = -1;
                    if (int.TryParse(skills[i], out mercenaryID))
                    {
                        if (mercenaryID > 0)
                        {
                            if (_mercenaryAllSkill.ContainsKey(mercenaryID))
                            {
                                _mercenaryAllSkill[mercenaryID].Add(item.Value);
                            }
                            else
                            {
                                List<SkillData> skillList = new List<SkillData>();
                                skillList.Add(item.Value);
                                _mercenaryAllSkill.Add(mercenaryID, skillList);
                            }
                        }
                    }
                }
            }
        }

        public List<SkillInfo> getOpenSkillListByRoleId(int roleId)
        {
            // Builds the grouping lazily on first use.
            if (_skillCount == 0)
            {
                classifyOpenSkillDataFromC();
            }
            if (OpenSkillList.ContainsKey(roleId))
            {
                return OpenSkillList[roleId];
            }
            // On a miss, rebuilds once from current server data in case records arrived since the
            // last build, then gives up with a logged error and null. With an empty cache this can
            // rebuild twice in one call.
            classifyOpenSkillDataFromC();
            if (OpenSkillList.ContainsKey(roleId))
            {
                return OpenSkillList[roleId];
            }
            LoggerHelper.Error("roleId " + roleId + " not found",true);
            return null;
        }

        /// <summary>
        /// 解析c#收到的的skillInfo
        /// </summary>
        public void classifyOpenSkillDataFromC()
        {
            // Stores the count so getOpenSkillListByRoleId can tell whether a build has happened.
            _skillCount = ServerDataManager.instance.getSkillInfoTotalSize();
            OpenSkillList.Clear();
            for (int i = 0; i < _skillCount; i++)
            {
                SkillInfo skillInfo = ServerDataManager.instance.getSkillInfoByIndex(i);
                // Null records are skipped rather than grouped.
                if(skillInfo != null)
                {
                    if(!OpenSkillList.ContainsKey(skillInfo.RoleId))
                    {
                        OpenSkillList.Add(skillInfo.RoleId, new List<SkillInfo>());
                    }
                    OpenSkillList[skillInfo.RoleId].Add(skillInfo);
                }
            }
        }

        public void setSkillListInfo(HPSkillInfo msg)
        {
            fightSkillList.Clear();
            arenaSkillList.Clear();
            defenseSkillList.Clear();
            
            // Set when any slot in any of the three lists is empty; it drives the Skill red
            // notice.
            bool hasDeblock = false;
            for (int i = 0; i < msg.SkillId1.Count; i++)
            {
                fightSkillList.Add(msg.SkillId1[i]);
                if (msg.SkillId1[i] == 0)
                {
                    hasDeblock = true;
                }
            }
            for (int i = 0; i < msg.SkillId2.Count; i++)
            {
                arenaSkillList.Add(msg.SkillId2[i]);
                if(msg.SkillId2[i] == 0)
                {
                    hasDeblock = true;
                }
            }
            for (int i = 0; i < msg.SkillId3.Count; i++)
            {
                defenseSkillList.Add(msg.SkillId3[i]);
                if(msg.SkillId3[i] == 0)
                {
                    hasDeblock = true;
                }
            }
            
            PageManager.showRedNotice("Skill", hasDeblock);
            // Listeners are told only after all three lists are filled, so they read the complete
            // new state.
            EventDispatcher.TriggerEvent(Events.UIEvents.Skill.RefreshContent);
            EventDispatcher.TriggerEvent(Events.UIEvents.MultiEliteEvents.MultiBattleRefreshSkill);
        }

        /// <summary>
        /// The getters return the live lists, not copies; the next message clears and refills them
        /// under the caller.
        /// </summary>
        public List<int> getFightSkillList()
        {
            return fightSkillList;
        }

        public List<int> getArenaSkillList()
        {
            return arenaSkillList;
        }

        public List<int> getDefenseSkillList()
        {
            return defenseSkillList;
        }

        public void onRecieveMerSkillList(HPSkillInfo msg)
        {
            List<int> result = new List<int>();
            // Starts at false and flips to true on the first empty slot found in SkillId1.
            // SkillId2 and SkillId3 are not read for mercenaries.
            _skillState[msg.RoleId] = false; //默认代表已经有解锁的技能

            for (int i = 0; i < msg.SkillId1.Count; i++)
            {
                result.Add(msg.SkillId1[i]);
                if (msg.SkillId1[i] == 0)
                {
                    _skillState[msg.RoleId] = true; // 代表有没解锁的技能
                }
            }

            _mercenarySkill[msg.RoleId] = result;
            EventDispatcher.TriggerEvent<int>(Events.UIEvents.Skill.RefreshMercenary, msg.RoleId);
            EventDispatcher.TriggerEvent<int>(Events.UIEvents.Mercenary.RefreshMercenarySkillInfo, msg.RoleId);
            // Red points are rechecked after the new list is stored so the check sees it.
            UserEquipManager.CheckAllMercenaryRedPoint();
        }

        public List<int> getMerEquipSkillListByMerId(int merId)
        {
            if (_mercenarySkill.ContainsKey(merId))
            {
                return _mercenarySkill[merId];
            }
            else
            {
                // A fresh empty list on a miss; it is not stored, so adding to it changes nothing
                // here.
                return new List<int>();
            }
        }

        public List<SkillData> getMerAllSkill(int merId)
        {
            // Lazily groups the static table. If the table has no mercenary entries, the grouping
            // is redone on every call.
            if (_mercenaryAllSkill.Count == 0)
            {
                ClassifyMercenarySkill();
            }

            if (_mercenaryAllSkill.ContainsKey(merId))
            {
                List<SkillData> result = _mercenaryAllSkill[merId];
                // Sorts the stored list in place by ascending levelLimit, so later readers also
                // see the sorted order; List.Sort is unstable, so entries with equal levelLimit
                // may swap.
                result.Sort((e1, e2) =>
                {
                    if (e1.levelLimit == e2.levelLimit) { return 0; }
                    else { return e1.levelLimit > e2.levelLimit ? 1 : -1; }
                });
                return _mercenaryAllSkill[merId];
            }
            return null;
        }

        #endregion
        /// <summary>
        /// 获取已开启技能的技能道具id
        /// </summary>
        /// <param name="skillID"></param>
        /// <returns></returns>
        public int getSkillItemIdUsingId(int skillID)
        {
            // Ids of 0 or below, including empty slots, map to 0 without a server lookup.
            if (skillID <= 0) { return 0; }
            SkillInfo skillData = ServerDataManager.instance.getSkillInfoById(skillID);
            if (skillData != null)
            {
                return skillData.ItemId;
            }

            return 0;
        }

        public bool IsSkillEquip(int skillId)
        {
            for (int i = 0; i < fightSkillList.Count;i++ )
            {
                // The argument is compared with each fight slot's item id, not its skill id. An
                // empty slot yields 0, so an argument of 0 matches when any fight slot is empty.
                if (skillId == getSkillItemIdUsingId(fightSkillList[i]))
                {
                    return true;
                }
            }
            return false;
        }

        public SkillData getSkillInfoBySkillId(int skillId)
        {
            // An unknown skill id gives item id 0, which then goes to the table lookup below.
            int itemId = getSkillItemIdUsingId(skillId);
            return getSkillInfoByItemId(itemId);
        }

        public int getSkillIdByItemId(int itemId)
        {
            // Linear scan of the owned records; the first record with that item id wins, and 0
            // means none.
            foreach (KeyValuePair<int,SkillInfo> skillInfo in ServerDataManager.instance.mUserSkillInfoMap)
            {
                if(skillInfo.Value.ItemId == itemId)
                {
                    return skillInfo.Value.Id;
                }
            }
            return 0;
        }

        public int getSkillLevelUsingId(int skillId)
        {
            if (skillId <= 0) { return 0; }
            SkillInfo skillData = ServerDataManager.instance.getSkillInfoById(skillId);
            if (skillData == null)
                return 0;
            return skillData.SkillLevel;
        }
        public int getSkillLevelByItemId(int itemId)
        {
            foreach (KeyValuePair<int, SkillInfo> skillInfo in ServerDataManager.instance.mUserSkillInfoMap)
            {
                if (skillInfo.Value.ItemId == itemId)
                {
                    return skillInfo.Value.SkillLevel;
                }
            }
            return 0;
        }
        public int getSkillExpUsingId(int skillId)
        {
            if (skillId <= 0) { return 0; }
            SkillInfo skillData = ServerDataManager.instance.getSkillInfoById(skillId);
            if (skillData == null)
                return 0;
            return skillData.Exp;
        }
        public int getSkillExpByItemId(int itemId)
        {
            foreach (KeyValuePair<int, SkillInfo> skillInfo in ServerDataManager.instance.mUserSkillInfoMap)
            {
                if (skillInfo.Value.ItemId == itemId)
                {
                    return skillInfo.Value.Exp;
                }
            }
            return 0;
        }
        /// <summary>
        /// 通过道具id获得技能base数据
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public SkillData getSkillInfoByItemId(int itemId)
        {
            // Any exception from the indexed lookup, such as a missing key, is logged and returned
            // as null.
            try
            {
                return GameData<SkillData>.dataMap[itemId];
            }
            catch
            {
                LoggerHelper.Error("get skill info itemid error :" + itemId,true);
                return null;
            }
            
        }
        /// <summary>
        /// 通过道具id 和等级获得技能提升数据
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public SkillEnhanceData getSkillInfoByItemIdEx(int itemId)
        {
            SkillEnhanceData skillEnhanceData = null;
            // Unlike the method above, a missing key gives null quietly, with no log.
            GameData<SkillEnhanceData>.dataMap.TryGetValue(itemId, out skillEnhanceData);

            return skillEnhanceData;
        }

        public void OnUpgrade(int skillId, int count, int selectIndex)
        {
            // Set before any check, so it changes even when the upgrade is refused below.
            currentUpSkillId = skillId;
            int skillLv = getSkillLevelUsingId(skillId);
            int itemId = getSkillItemIdUsingId(skillId);
            int itemEnhanceID = 0;
            // Enhance keys join the item id's digits with the level padded to four digits. For
            // item 1203 at level 5, the next-level key is 12030006; without that entry the skill
            // is at its cap. A long item id makes the joined number exceed int range, and
            // int.Parse then throws.
            itemEnhanceID = int.Parse(itemId.ToString() + string.Format("{0:0000}",(skillLv + 1)));

            if (!GameData<SkillEnhanceData>.dataMap.ContainsKey(itemEnhanceID))      //当前等级上限
            {
                UIManager.Instance.ShowConfirmWin(common.getLanguageString("@SEMaxLevelLimit"));
                return;
            }

            // The current-level entry, 12030005 in the example, holds the role level and exp
            // needed for the next level.
            itemEnhanceID = int.Parse(itemId.ToString() + string.Format("{0:0000}", skillLv));
            SkillEnhanceData enhanceData = null;
            if (!GameData<SkillEnhanceData>.dataMap.TryGetValue(itemEnhanceID, out enhanceData))
            {
                LoggerHelper.Error("itemEnhanceID:" + itemEnhanceID + " not found in skillEnhance.xml",true);
                return;
            }
            if (ServerDataManager.instance.mUserRoleInfo.Level < enhanceData.roleLevel)
            {
                UIManager.Instance.ShowFixText(common.getLanguageString("@SELevelNotEnough",enhanceData.roleLevel));
                return;
            }
            
            // The material item id is the text after the last underscore of the chosen limitItem
            // entry, so "a_b_42" gives 42; a selectIndex outside limitItem throws.
            int id = int.Parse(enhanceData.limitItem[selectIndex].Substring(enhanceData.limitItem[selectIndex].LastIndexOf("_") + 1));
            ItemInfo item = ItemManager.getUserItemByItemId(id);
            if (item == null || item.Count <= 0)
            {
                // With no material owned, confirming opens the growth window and raises
                // ChangeCZZLIndex with 2; nothing is sent.
                UIManager.Instance.ShowConfirmWin(ConfirmType.ConfirmAndCancel, common.getLanguageString("@SEUpgradeTitle"), common.getLanguageString("@SEItemNotEnough"), delegate()
                {
                    UIManager.Instance.OpenWindow("UI_chengzhangzhilu", WindowType.CenterScreenWindow, delegate() { 
                        EventDispatcher.TriggerEvent<int>(Events.UIEvents.ChangeCZZLIndex, 2);
                    });
                });
                return;
            }

            // The requested count is first capped at the number of items owned.
            count = Mathf.Min(count, item.Count);
            int hasexp = getSkillExpByItemId(itemId);
            // The number of items needed to fill the level, rounded up. Needed 100, current 30 and
            // 20 per item give ceil(70 / 20.0) = 4.
            int limitCount = Mathf.CeilToInt((enhanceData.skillExp - hasexp) / (float)GameData<ItemData>.dataMap[id].skillExp);

            if (count > limitCount)
            {
                // The trimmed count is captured by the callback, so confirming sends 4 in the
                // example; cancelling sends nothing.
                count = limitCount;
                UIManager.Instance.ShowConfirmWin(ConfirmType.ConfirmAndCancel, common.getLanguageString("@SEUpgradeTitle"), common.getLanguageString("@SELimitCountMsg"), delegate()
                {
                    HPSkillLevelup hpSkillLevelup = new HPSkillLevelup();
                    // SkillId carries the skill's item id, not the skill id passed in.
                    hpSkillLevelup.SkillId = itemId;
                    hpSkillLevelup.ItemId = id; 
                    hpSkillLevelup.ItemCount = count; 
                    ServerProxy.Instance.SendPakcet(hpSkillLevelup);

                }, null);
            }
            else
            {
                HPSkillLevelup hpSkillLevelup = new HPSkillLevelup();
                hpSkillLevelup.SkillId = itemId;
                hpSkillLevelup.ItemId = id; 
                hpSkillLevelup.ItemCount = count; 
                ServerProxy.Instance.SendPakcet(hpSkillLevelup);
            }
        }
    }
}
