// Replacement for the SmartLocalization plug-in: reads the app's language files (Resources/Language.json for the root language, Language.<code>.json for the others).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;
        public SmartCultureInfo(string code) { languageCode = code; }
    }

    public class LanguageManager
    {
        static LanguageManager instance;
        public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager()); } }

        Dictionary<string, string> texts;
        public SmartCultureInfo CurrentlyLoadedCulture { get; private set; }

        LanguageManager() { Load("en", "Language.json"); }

        bool Load(string code, string file)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", file);
            if (!File.Exists(path)) return false;
            texts = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
            CurrentlyLoadedCulture = new SmartCultureInfo(code);
            return true;
        }

        /// <summary>Loads the language with that code; an unknown code leaves the language as it was.</summary>
        public void ChangeLanguage(string languageCode)
        {
            if (CurrentlyLoadedCulture.languageCode == languageCode) return;
            if (languageCode == "en") Load("en", "Language.json");
            else Load(languageCode, "Language." + languageCode + ".json");
        }

        public string GetTextValue(string key) { return texts.TryGetValue(key, out var v) ? v : null; }
    }
}
