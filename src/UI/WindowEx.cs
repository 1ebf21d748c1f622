/*
 * The base for the game's windows: after FairyGUI's OnInit it calls the AddSpecialRelation hook,
 * and UIManager.Init finds windows by this base type.
 */
namespace UI
{
    public class WindowEx : FairyGUI.Window
    {
        protected override void OnInit()
        {
            base.OnInit();
            AddSpecialRelation();
        }

        //子类在这里设置适配屏幕的关联
        protected virtual void AddSpecialRelation()
        {
        }
    }
}
