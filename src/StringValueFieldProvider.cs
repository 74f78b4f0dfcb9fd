/*
 * Supplies a single control, fixed at construction, as the value field for string parameters.
 * GetField returns that same instance for every IStringParameter and null for any other parameter.
 * FieldEnabled reads and writes the control's Enabled state directly. No control is created here,
 * so whatever owns the control decides how it is shown.
 */
using System.Windows.Forms;
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    /// <summary>
    /// ValueFieldProviderの派生クラス
    /// </summary>
    public class StringValueFieldProvider : ValueFieldProvider
    {
        /// <summary>
        /// コンストラクタ。argControlをUIにセットする。（このクラス自体はUIを表示しない）
        /// </summary>
        /// <param name="argControl"></param>
        public StringValueFieldProvider(Control argControl)
        {
            if (argControl == null)
            {
                // Rejecting null here lets GetField and FieldEnabled use the stored control
                // without checks.
                throw new System.ArgumentNullException("argControl");
            }
            this.control = argControl;
        }

        /// <summary>
        /// IOがstring型かどうかを調べるメソッド。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool Test(IParameter value)
        {
            return value is IStringParameter;
        }

        /// <summary>
        /// ペアレントEditorのFieldにセットするコントロールを返す。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override Control GetField(IParameter value)
        {
            if (this.Test(value))
            {
                // Every string parameter receives the same control instance, not a new one per
                // parameter.
                return this.control;
            }
            return null;
        }
        
        #region Field

        /// <summary>
        /// ControlのEnabled設定用プロパティ。
        /// </summary>
        public override bool FieldEnabled
        {
            // Because the control is shared, enabling or disabling it affects every place it was
            // handed out through GetField.
            get { return control.Enabled; }
            set { control.Enabled = value; }
        }
        
        #endregion
        /// <summary>
        /// コンストラクタで与えられたString型のコントロールを保存するフィールド。
        /// </summary>
        private System.Windows.Forms.Control control;

    }
}
