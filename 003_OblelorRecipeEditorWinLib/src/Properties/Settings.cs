/*
 * Keeps this library's per-user settings: the grid row height and whether recipes open in a text
 * editor. Each setting is read and written by name through the ApplicationSettingsBase indexer.
 */
namespace Oblelor.RecipeEditorWinLib.Properties
{
    /// <summary>
    /// ユーザー設定 (user.config)。
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single shared instance so that Default can be used from several
        /// threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>グリッドの行の高さ</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int GridViewHeight
        {
            // Returns 30 until a user value is saved.
            get { return ((int)(this["GridViewHeight"])); }
            set { this["GridViewHeight"] = value; }
        }

        /// <summary>レシピをテキストエディタで開く</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TextEditorUse
        {
            get { return ((bool)(this["TextEditorUse"])); }
            set { this["TextEditorUse"] = value; }
        }
    }
}
