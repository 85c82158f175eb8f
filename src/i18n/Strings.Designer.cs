namespace GlobalHookDemo.i18n
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GlobalHookDemo.i18n.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Button_Settings
        {
            get
            {
                return ResourceManager.GetString("Button_Settings", resourceCulture);
            }
        }

        internal static string Dictionary_LoadButton
        {
            get
            {
                return ResourceManager.GetString("Dictionary_LoadButton", resourceCulture);
            }
        }

        internal static string Dictionary_PriorityColumn
        {
            get
            {
                return ResourceManager.GetString("Dictionary_PriorityColumn", resourceCulture);
            }
        }

        internal static string Dictionary_RemoveButton
        {
            get
            {
                return ResourceManager.GetString("Dictionary_RemoveButton", resourceCulture);
            }
        }

        internal static string Dictionary_UseCountColumn
        {
            get
            {
                return ResourceManager.GetString("Dictionary_UseCountColumn", resourceCulture);
            }
        }

        internal static string Dictionary_WordColumn
        {
            get
            {
                return ResourceManager.GetString("Dictionary_WordColumn", resourceCulture);
            }
        }

        internal static string Exit_Button
        {
            get
            {
                return ResourceManager.GetString("Exit_Button", resourceCulture);
            }
        }

        internal static string FontChooser_BaselineLabel
        {
            get
            {
                return ResourceManager.GetString("FontChooser_BaselineLabel", resourceCulture);
            }
        }

        internal static string FontChooser_CancelButton
        {
            get
            {
                return ResourceManager.GetString("FontChooser_CancelButton", resourceCulture);
            }
        }

        internal static string FontChooser_DictionaryTab
        {
            get
            {
                return ResourceManager.GetString("FontChooser_DictionaryTab", resourceCulture);
            }
        }

        internal static string FontChooser_FontFamilyLabel
        {
            get
            {
                return ResourceManager.GetString("FontChooser_FontFamilyLabel", resourceCulture);
            }
        }

        internal static string FontChooser_FontTab
        {
            get
            {
                return ResourceManager.GetString("FontChooser_FontTab", resourceCulture);
            }
        }

        internal static string FontChooser_OKButton
        {
            get
            {
                return ResourceManager.GetString("FontChooser_OKButton", resourceCulture);
            }
        }

        internal static string FontChooser_OtherTab
        {
            get
            {
                return ResourceManager.GetString("FontChooser_OtherTab", resourceCulture);
            }
        }

        internal static string FontChooser_OverlineLabel
        {
            get
            {
                return ResourceManager.GetString("FontChooser_OverlineLabel", resourceCulture);
            }
        }

        internal static string FontChooser_PreviewLabel
        {
            get
            {
                return ResourceManager.GetString("FontChooser_PreviewLabel", resourceCulture);
            }
        }

        internal static string FontChooser_PreviewText
        {
            get
            {
                return ResourceManager.GetString("FontChooser_PreviewText", resourceCulture);
            }
        }

        internal static string FontChooser_SizeLabel
        {
            get
            {
                return ResourceManager.GetString("FontChooser_SizeLabel", resourceCulture);
            }
        }

        internal static string FontChooser_StrikethroughLabel
        {
            get
            {
                return ResourceManager.GetString("FontChooser_StrikethroughLabel", resourceCulture);
            }
        }

        internal static string FontChooser_Title
        {
            get
            {
                return ResourceManager.GetString("FontChooser_Title", resourceCulture);
            }
        }

        internal static string FontChooser_TypefaceLabel
        {
            get
            {
                return ResourceManager.GetString("FontChooser_TypefaceLabel", resourceCulture);
            }
        }

        internal static string FontChooser_UnderlineLabel
        {
            get
            {
                return ResourceManager.GetString("FontChooser_UnderlineLabel", resourceCulture);
            }
        }

        internal static string Others_KeyBindingsLabel
        {
            get
            {
                return ResourceManager.GetString("Others_KeyBindingsLabel", resourceCulture);
            }
        }

        internal static string Others_SelectFirstLabel
        {
            get
            {
                return ResourceManager.GetString("Others_SelectFirstLabel", resourceCulture);
            }
        }

        internal static string ProgressBar_Loading
        {
            get
            {
                return ResourceManager.GetString("ProgressBar_Loading", resourceCulture);
            }
        }

        internal static string Window_Title
        {
            get
            {
                return ResourceManager.GetString("Window_Title", resourceCulture);
            }
        }
    }
}
