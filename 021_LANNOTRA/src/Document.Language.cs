/*
 * The screens' language files: Language\<language>\<module ID>.ini beside the program, section
 * [UI], one line per control: its name = its text. A screen saves its controls' texts at load
 * (SaveUILanguage) and applies the file's texts to its controls by name (LoadUILanguage), so a
 * file edited or translated there changes the screen's texts.
 */
using System;
using System.Collections;

namespace LANNOTRA
{
    public static partial class Document
    {
        public static string LanguageFile(string id, string language)
        {
            return FileUtil.GetAppPath() + @"Language\" + language + @"\" + id + ".ini";
        }

        /// <summary>
        /// Writes each name with its text into the module's language file. With overwrite false
        /// a name the file already holds keeps its text there (an edited file is not undone);
        /// only names it lacks are added.
        /// </summary>
        public static void SaveUILanguage(string id, string language, ArrayList nameList, ArrayList textList, bool overwrite)
        {
            string dir = FileUtil.GetAppPath() + @"Language\" + language + @"\";
            if (!FileUtil.DirectoryExists(dir)) FileUtil.MKDir(dir);
            string file = LanguageFile(id, language);
            INI ini = new INI(file, false);
            string val = string.Empty;
            for (int i = 0; i < nameList.Count && i < textList.Count; i++)
            {
                string name = (string)nameList[i];
                if (string.IsNullOrEmpty(name)) continue;
                if (!overwrite && ini.ReadINI("UI", name, "", ref val)) continue;
                ini.WriteINI("UI", name, ((string)textList[i]).Replace("\r", "").Replace("\n", "\\n"));
            }
            ini.Save(file);
        }

        /// <summary>The module's language file as name -> text (empty when there is none).</summary>
        public static Hashtable LoadUILanguage(string id, string language)
        {
            Hashtable texts = new Hashtable();
            INI ini = new INI(LanguageFile(id, language), false);
            for (short i = 0; i < ini.Count; i++)
            {
                SectionGroup sec = ini[i];
                if (sec.Section() != "UI") continue;
                for (short j = 0; j < sec.pairList.Count; j++)
                    texts[sec.pairList[j].key] = sec.pairList[j].val.Replace("\\n", "\n");
            }
            return texts;
        }
    }
}
