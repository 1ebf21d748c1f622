using System.Linq;
using Assets.Scripts.GameLogic.Skill;
using ProtoFiles;
using UI.CommonUI;
using Xunit;

public class SkillTests
{
    [Fact]
    public void UpgradeSendsNoMoreBooksThanTheNextLevelNeeds()
    {
        using (GameHost host = new GameHost())
        {
            host.LogIn();
            // skill 1 is item 101 at level 1 with 30 of the 100 exp it needs; a book 50001 gives 25: 3 books
            HPSkillLevelup sent = host.Expect<HPSkillLevelup>(Servers.Game1, () => SkillManager.instance.OnUpgrade(1, 2, 0));
            Assert.Equal(new[] { 101, 50001, 2 }, new[] { sent.SkillId, sent.ItemId, sent.ItemCount });

            SkillManager.instance.OnUpgrade(1, 5, 0);
            UI_Confirm_win confirm = host.Window<UI_Confirm_win>();
            Assert.Equal(new object[] { "技能升级", "升到下一级只需要部分技能书，是否继续？", true }, new object[] { confirm.m_n1.text, confirm.m_n2.text, confirm.m_n4.visible });
            sent = host.Expect<HPSkillLevelup>(Servers.Game1, () => host.Click(confirm, "n3"));
            Assert.Equal(new[] { 101, 50001, 3 }, new[] { sent.SkillId, sent.ItemId, sent.ItemCount });
        }
    }

    [Fact]
    public void UpgradeStopsAtTheLevelCapAndSendsThePlayerForMissingBooks()
    {
        using (GameHost host = new GameHost())
        {
            host.LogIn();
            SkillManager.instance.OnUpgrade(2, 1, 0);
            UI_Confirm_win confirm = host.Window<UI_Confirm_win>();
            Assert.Equal("技能已达到当前等级上限", confirm.m_n2.text);
            Assert.False(confirm.m_n4.visible);
            host.Click(confirm, "n3");

            SkillManager.instance.OnUpgrade(1, 1, 1);
            confirm = host.Window<UI_Confirm_win>();
            Assert.Equal("技能书不足，是否前往成长之路获取？", confirm.m_n2.text);
            host.Click(confirm, "n3");
            Assert.Contains("UIManager: no window UI_chengzhangzhilu", host.Output);
        }
    }

    [Fact]
    public void MercenarySkillsAreGroupedByRoleAndSortedByLevelLimit()
    {
        Assert.Equal(new[] { 3, 5 }, SkillManager.instance.getMerAllSkill(2).Select(s => s.levelLimit));
        Assert.Equal(new[] { 5 }, SkillManager.instance.getMerAllSkill(3).Select(s => s.levelLimit));
        Assert.Null(SkillManager.instance.getMerAllSkill(0));
    }
}
