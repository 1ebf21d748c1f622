/*
 * Checks how SkillManager keeps skill slots pushed by the server for the role and its mercenary,
 * and how it turns the red notices on and off. It also checks how OnUpgrade chooses between
 * sending an HPSkillLevelup, asking for confirmation or refusing, and how the skill tables answer
 * lookups by role, skill id and item id. Most tests log in first so that the skill data from the
 * server is present. The last test needs only fresh statics.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.GameLogic;
using Assets.Scripts.GameLogic.Skill;
using ProtoFiles;
using UI;
using UI.CommonUI;
using Xunit;

public class SkillTests
{
    /// <summary>
    /// Builds a slot message whose SkillId1 holds the fight slots; SkillId2 is left empty unless
    /// the caller adds to it.
    /// </summary>
    static HPSkillInfo Slots(int roleId, params int[] fight)
    {
        HPSkillInfo msg = new HPSkillInfo { RoleId = roleId };
        msg.SkillId1.AddRange(fight);
        return msg;
    }

    [Fact]
    public void PushedSlotsReachTheSkillListsAndTheRedNotices()
    {
        using (GameHost host = new GameHost())
        {
            // Taken before login and never fetched again, yet it shows later changes, so
            // SkillManager fills this same list in place.
            List<int> fight = SkillManager.instance.getFightSkillList();
            host.LogIn();
            // The main page can be reached before the mercenary slots arrive, so the test waits
            // for them too.
            host.StepUntil(() => SkillManager.instance.getMerEquipSkillListByMerId(GameServer.MercenaryId).Count > 0);
            Assert.Equal(new[] { 1, 0 }, fight);
            Assert.Equal(new[] { 1 }, SkillManager.instance.getArenaSkillList().Concat(SkillManager.instance.getDefenseSkillList()).Distinct());
            Assert.Equal(new[] { 2, 0 }, SkillManager.instance.getMerEquipSkillListByMerId(GameServer.MercenaryId));
            // In every case in this test a notice is on exactly when some slot of that owner holds
            // 0.
            Assert.True(PageManager.RedNotice["Skill"] && PageManager.RedNotice["Mercenary"]);

            HPSkillInfo own = Slots(GameServer.RoleId, 1, 2);
            own.SkillId2.Add(0);
            SkillManager.instance.setSkillListInfo(own);
            Assert.Equal(new[] { 1, 2 }, fight);
            Assert.True(PageManager.RedNotice["Skill"]);
            // Only one fight slot and no SkillId2 entries, so no slot holds 0 and the notice goes
            // off.
            SkillManager.instance.setSkillListInfo(Slots(GameServer.RoleId, 1));
            Assert.False(PageManager.RedNotice["Skill"]);

            SkillManager.instance.onRecieveMerSkillList(Slots(GameServer.MercenaryId, 2, 3));
            Assert.Equal(new[] { 2, 3 }, SkillManager.instance.getMerEquipSkillListByMerId(GameServer.MercenaryId));
            Assert.False(PageManager.RedNotice["Mercenary"]);
            // An unknown mercenary gives an empty list, not null.
            Assert.Empty(SkillManager.instance.getMerEquipSkillListByMerId(99));
        }
    }

    [Fact]
    public void UpgradeSendsNoMoreBooksThanTheNextLevelNeeds()
    {
        using (GameHost host = new GameHost())
        {
            host.LogIn();
            // skill 1 is item 101 at level 1 with 30 of the 100 exp it needs; a book 50001 gives 25: 3 books
            HPSkillLevelup sent = host.Expect<HPSkillLevelup>(Servers.Game1, () => SkillManager.instance.OnUpgrade(1, 2, 0));
            // Two books give 50 exp, 30 + 50 = 80, still short of 100, so both are sent without
            // asking.
            Assert.Equal(new[] { 101, 50001, 2 }, new[] { sent.SkillId, sent.ItemId, sent.ItemCount });

            // Five books would give 125 exp, more than the 70 still needed. A confirm with a
            // second button appears, and confirming sends only 3 books (30 + 75 = 105).
            SkillManager.instance.OnUpgrade(1, 5, 0);
            UI_Confirm_win confirm = host.Window<UI_Confirm_win>();
            Assert.Equal(new object[] { "技能升级", "升到下一级只需要部分技能书，是否继续？", true }, new object[] { confirm.m_n1.text, confirm.m_n2.text, confirm.m_n4.visible });
            sent = host.Expect<HPSkillLevelup>(Servers.Game1, () => host.Click(confirm, "n3"));
            Assert.Equal(new[] { 101, 50001, 3 }, new[] { sent.SkillId, sent.ItemId, sent.ItemCount });
        }
    }

    [Fact]
    public void UpgradeStopsAtTheCapOrTheRoleLevelAndSendsThePlayerForMissingBooks()
    {
        using (GameHost host = new GameHost())
        {
            host.LogIn();
            int received = Servers.Game1.Received.Count;
            // Skill 3 is at its cap, so the confirm offers only one button, m_n4 being hidden.
            SkillManager.instance.OnUpgrade(3, 1, 0);
            UI_Confirm_win confirm = host.Window<UI_Confirm_win>();
            Assert.Equal("技能已达到当前等级上限", confirm.m_n2.text);
            Assert.False(confirm.m_n4.visible);
            host.Click(confirm, "n3");

            // Skill 2 is refused with a tip because of the role-level requirement.
            SkillManager.instance.OnUpgrade(2, 1, 0);
            Assert.Equal("角色等级达到50级才能升级", host.Tip.text);

            // With 1 as the third argument the books count as missing; confirming tries to open
            // UI_chengzhangzhilu, which UIManager logs as absent.
            SkillManager.instance.OnUpgrade(1, 1, 1);
            confirm = host.Window<UI_Confirm_win>();
            Assert.Equal("技能书不足，是否前往成长之路获取？", confirm.m_n2.text);
            host.Click(confirm, "n3");
            Assert.Contains("UIManager: no window UI_chengzhangzhilu", host.Output);
            host.Settle();
            // None of the three refusals sent a message to the server.
            Assert.Equal(received, Servers.Game1.Received.Count);
        }
    }

    [Fact]
    public void SkillTablesAreGroupedByRoleAndLookedUpByTheLoginsSkills()
    {
        using (GameHost host = new GameHost())
        {
            host.LogIn();
            SkillManager sm = SkillManager.instance;
            // Skills come back in table order; role 0 has no entry and gives null rather than an
            // empty list.
            Assert.Equal(new[] { 5, 10, 20 }, sm.getMerAllSkill(GameServer.MercenaryId).Select(s => s.levelLimit));
            Assert.Equal(new[] { 1, 5 }, sm.getMerAllSkill(1).Select(s => s.levelLimit));
            Assert.Null(sm.getMerAllSkill(0));
            Assert.Equal(new[] { 2, 3 }, sm.getOpenSkillListByRoleId(GameServer.MercenaryId).Select(s => s.Id));
            // An unknown role gives null and logs the "not found" line checked next.
            Assert.Null(sm.getOpenSkillListByRoleId(99));
            Assert.Contains("roleId 99 not found", host.Output);

            Assert.Equal(new[] { 101, 1, 30, 1, 1, 30 }, new[] { sm.getSkillItemIdUsingId(1), sm.getSkillLevelUsingId(1), sm.getSkillExpUsingId(1),
                sm.getSkillIdByItemId(101), sm.getSkillLevelByItemId(101), sm.getSkillExpByItemId(101) });
            // Every miss in the id and item-id lookups returns 0 rather than throwing.
            Assert.All(new[] { sm.getSkillItemIdUsingId(0), sm.getSkillItemIdUsingId(99), sm.getSkillLevelUsingId(-1), sm.getSkillLevelUsingId(99),
                sm.getSkillExpUsingId(0), sm.getSkillExpUsingId(99), sm.getSkillIdByItemId(999), sm.getSkillExpByItemId(999) }, v => Assert.Equal(0, v));
            Assert.Equal(1, sm.getSkillInfoBySkillId(1).levelLimit);
            // A miss here gives null and logs an item-id error with the id 0.
            Assert.Null(sm.getSkillInfoBySkillId(99));
            Assert.Contains("get skill info itemid error :0", host.Output);
            Assert.Equal(10, sm.getSkillInfoByItemIdEx(1010001).roleLevel);
            // This lookup finds 1010001 but not 101, so it uses a different id form from the item
            // ids used above.
            Assert.Null(sm.getSkillInfoByItemIdEx(101));
            Assert.True(sm.IsSkillEquip(101));
            // IsSkillEquip takes item ids: item 101 is equipped, while skill id 1 and item 701 are
            // not.
            Assert.False(sm.IsSkillEquip(1) || sm.IsSkillEquip(701));
        }
    }

    [Fact]
    public void MercenaryUpgradeCostIsClampedToTheTable()
    {
        using (new GameHost())
        {
            // Levels outside the table are clamped: -3 takes the first cost, 100, and 20 takes the
            // last, 2000.
            Assert.Equal(new[] { 100, 700, 2000 }, new[] { -3, 4, 20 }.Select(GameConfig.GetUpgradeMercenaryCost));
            Assert.Equal("青龙队", GameConfig.Battlefield[1].Name);
        }
    }
}
