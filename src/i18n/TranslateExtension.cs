/*
 * XAML markup extension that looks up a localized string by key in the Strings resources,
 * returning "#StringNotFound#" when the key is empty or has no entry, so gaps show up in the UI.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Markup;

namespace GlobalHookDemo.i18n
{
    [MarkupExtensionReturnType(typeof(String), typeof(String))] 
    public class TranslateExtension : MarkupExtension
    {
        private string _key;

        private const string NotFoundError = "#StringNotFound#";

        public TranslateExtension(String key)
        {
            this._key = key;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrEmpty(_key))
            {
                return NotFoundError;
            }

            return Strings.ResourceManager.GetString(_key) ?? NotFoundError;
        }
    }
}
