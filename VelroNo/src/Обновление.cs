/*
 * Runs the batch build. The constructor loads the project from XML, marks it unchanged, stamps the
 * update date with the current time and resolves any non-numeric minor module versions.
 * СформироватьОбновление then packs the archive to the given path.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace VelroNo
{
    class Обновление
    {
        private Проект _проект;
        private string путьКДистрибутиву;
        private string версияОбновления;

        public Обновление(string путьКФайлуПроекта, string путьКДистрибутиву)
        {
            this.путьКДистрибутиву = путьКДистрибутиву;
            
            ИнициализироватьПроект(путьКФайлуПроекта, путьКДистрибутиву);
        }

        private void ИнициализироватьПроект(string путьКФайлуПроекта, string путьКДистрибутиву)
        {
            _проект = (Проект)XmlСериализацияОбъектов.Десериализовать(путьКФайлуПроекта, typeof(Проект));
            _проект.ПутьКФайлу = путьКФайлуПроекта;
            _проект.Новый = false;
            _проект.Изменен = false;
            _проект.Параметры.ДатаОбновления = DateTime.Now;
            // From here on, relative paths such as the version tool started by
            // ПолучитьМладшуюВерсию, and a bare output file name, resolve against the executable's
            // folder.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.ExecutablePath));

            foreach (var м in _проект.Параметры.Модули)
            {
                м.ПолучитьМладшуюВерсию();
            }
        }

        public void СформироватьОбновление()
        {
            _проект.Параметры.СформироватьОбновление(путьКДистрибутиву);
        }
    }
}
