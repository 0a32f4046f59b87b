/*
 * Holds a project: its name, file path, output path and installer settings, plus the Новый and
 * Изменен flags. Загрузить reads ПутьКФайлу and takes only the settings and output path from it,
 * while Сохранить writes the whole object there. Both clear the flags.
 */
using System;
using System.Xml.Serialization;

namespace VelroNo
{
    public class Проект
    {
        public Проект()
        {
            Новый = true;
            Изменен = false;
            Название = "Новый";
            ПутьКФайлу = String.Empty;
            Параметры = new ПараметрыИнсталятора();
        }

        public bool Изменен { get; set; }
        public string Название { get; set; }
        public bool Новый { get; set; }
        public ПараметрыИнсталятора Параметры { get; set; }
        public string ПутьКФайлу { get; set; }
        public string ПутьКФайлуРезультату { get; set; }

        /// <summary>
        /// ПутьКФайлу must be set first. Название keeps its current value rather than the one in
        /// the file.
        /// </summary>
        public void Загрузить()
        {
            Проект загруженный = (Проект)XmlСериализацияОбъектов.Десериализовать(ПутьКФайлу, typeof(Проект));
            Параметры = загруженный.Параметры;
            ПутьКФайлуРезультату = загруженный.ПутьКФайлуРезультату;
            Новый = false;
            Изменен = false;
        }

        public void Сохранить()
        {
            XmlСериализацияОбъектов.Сериализовать(this, ПутьКФайлу);
            Новый = false;
            Изменен = false;
        }
    }
}
