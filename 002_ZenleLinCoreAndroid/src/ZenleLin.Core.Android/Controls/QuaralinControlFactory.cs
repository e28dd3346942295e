/*
 * Creates the concrete Android controls behind the shared control interfaces. Each call returns a
 * new instance and nothing is cached, so every caller gets its own control. Value labels get the
 * style manager's foreground colour and value font when they are made, while caption labels keep
 * the label's defaults. The rectangle method passes left first and top second, the reverse of its
 * own parameter order.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;

namespace ZenleLin.Core.Android.Controls
{
    /// <summary>
    /// Builds the Android controls that list rows are made of.
    /// </summary>
    public class QuaralinControlFactory : IQuaralinControlFactory
    {
        #region Methods

        public IQuaralinLabel CreateQuaralinLabelCaption()
        {
            return new QuaralinLabel();
        }

        public IQuaralinLabel CreateQuaralinLabelValue()
        {
            return new QuaralinLabel { Color = StyleManager.Instance.ColorForeground, Font = StyleManager.Instance.FontSizeValue };
        }

        public IQuaralinButton CreateQuaralinButton()
        {
            return new QuaralinButton();
        }

        public IQuaralinImage CreateQuaralinImage()
        {
            return new QuaralinImage();
        }

        public IQuaralinRectangle CreateQuaralinRectangle(int top, int left, int width, int height)
        {
            return new QuaralinRectangle(left, top, width, height);
        }

        public IQuaralinToggle CreateQuaralinToggle()
        {
            return new QuaralinToggle();
        }

        #endregion
    }
}
