// Stand-in for DevExpress (commercial, served by no registry): what src/ names, skins do nothing.
namespace DevExpress.UserSkins { public static class BonusSkins { public static void Register() { } } }
namespace DevExpress.Skins { public static class SkinManager { public static void EnableFormSkins() { } } }
namespace DevExpress.XtraEditors { public class XtraForm : System.Windows.Forms.Form { } }
namespace DevExpress.XtraBars { }
namespace DevExpress.XtraGrid.Columns { }
namespace DevExpress.XtraGrid.Views.Base { }
namespace DevExpress.XtraGrid.Views.Grid { }
namespace DevExpress.XtraGrid.Views.Layout { }
