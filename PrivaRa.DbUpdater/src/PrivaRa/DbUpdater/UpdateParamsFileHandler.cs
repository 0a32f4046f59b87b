/*
 * Keeps an ordered, duplicate-free list of file masks and stores it as an XML file in the
 * win-client folder. DbSchemeUpdater loads it at the start of an upload to choose which top-level
 * files to take, and deletes it afterwards.
 */
using System.Collections.Generic;

namespace PrivaRa.DbUpdater
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    ///     Обработчик файла с параметрами обновления
    /// </summary>
    [Serializable]
    public sealed class UpdateParamsFileHandler
    {
        /// <summary>
        /// DbSchemeUpdater also uses this name to keep the parameters file out of every upload.
        /// </summary>
        public static readonly string FileName = "ПараметрыОбновления.xml";

        private readonly HashSet<string> _fileMasksSet = new HashSet<string>();

        //Список масок файлов для обновления
        private List<string> _masksList = new List<string>();

        public List<string> FileMasksList
        {
            get { return _masksList; }
        }

        public void RegisterMasks(string masks)
        {
            AddMasks(masks);
        }

        private void AddMasks(string maskString)
        {
            if (string.IsNullOrEmpty(maskString))
            {
                return;
            }

            // Entries are split on commas, trimmed, and kept in first-seen order: "*.exe,
            // *.dll,,*.exe" gives *.exe then *.dll.
            string[] masks = maskString.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            foreach (string mask in masks)
            {
                if (_fileMasksSet.Add(mask.Trim()))
                {
                    _masksList.Add(mask.Trim());
                }
            }
        }

        public void SaveTo(string winClientFolderPath)
        {
            var path = Path.Combine(winClientFolderPath, FileName);
            var xmlSerializer = new XmlSerializer(typeof (UpdateParamsFileHandler));
            // FileMode.Create overwrites an existing parameters file.
            using (var fs = new FileStream(path, FileMode.Create))
            {
                xmlSerializer.Serialize(fs, this);
                fs.Close();
            }
        }

        /// <summary>
        /// Returns null both when the file is missing and on any read or parse failure, and
        /// DbSchemeUpdater treats that as having no parameters.
        /// </summary>
        public static UpdateParamsFileHandler LoadFrom(string winClientFolderPath)
        {
            try
            {
                var path = Path.Combine(winClientFolderPath, FileName);
                if (!File.Exists(path))
                {
                    throw new Exception("Не обнаружен файл параметров обновления.");
                }

                using (var fs = new FileStream(path, FileMode.Open))
                {
                    var xmlSerializer = new XmlSerializer(typeof (UpdateParamsFileHandler));
                    var uph = (UpdateParamsFileHandler) xmlSerializer.Deserialize(fs);
                    // XmlSerializer fills only the list; the set must know the loaded masks too.
                    uph._fileMasksSet.UnionWith(uph._masksList);
                    fs.Close();

                    return uph;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Does nothing if the file is absent.
        /// </summary>
        public static void Delete(string winClientFolderPath)
        {
            var path = Path.Combine(winClientFolderPath, FileName);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
