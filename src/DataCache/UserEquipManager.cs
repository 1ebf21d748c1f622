/*
 * Sets the mercenary red dot from skill data. It scans each SkillInfo held by ServerDataManager,
 * skips the player's own role, and turns the dot on if any other role's equipped skill list
 * contains 0.
 */
using Assets.Scripts.GameLogic.Skill;
using ProtoFiles;
using UI;
using Welrovo.Game;

namespace DataCache
{
    public static class UserEquipManager
    {
        //佣兵装备的技能槽有 0（可解锁）时，主界面佣兵按钮显示红点
        public static void CheckAllMercenaryRedPoint()
        {
            bool show = false;
            for (int i = 0; i < ServerDataManager.instance.getSkillInfoTotalSize(); i++)
            {
                SkillInfo info = ServerDataManager.instance.getSkillInfoByIndex(i);
                if (info.RoleId != ServerDataManager.instance.mUserRoleInfo.RoleId
                    && SkillManager.instance.getMerEquipSkillListByMerId(info.RoleId).Contains(0))
                {
                    show = true;
                }
            }
            // The flag is written even when false, so a dot shown earlier is cleared.
            PageManager.showRedNotice("Mercenary", show);
        }
    }
}
