namespace Zalnovel.Архиватор {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Описание архива: атрибуты архива и список файлов
    /// </summary>
    public class БарсАрхив {
        /// <summary>
        /// Версия архиватора, которым собран архив (старший и младший номер)
        /// </summary>
        public byte[] версияАрхиватора = new byte[2];

        /// <summary>
        /// Атрибуты архива
        /// </summary>
        public ПараметрыФайла АтрибутыАрхива = new ПараметрыФайла();

        /// <summary>
        /// Файлы архива
        /// ключ - имя файла в архиве в верхнем регистре
        /// </summary>
        public Dictionary<String, ОписаниеФайла> Файлы = new Dictionary<String, ОписаниеФайла>();

        /// <summary>
        /// Добавить файл в архив
        /// </summary>
        /// <param name="имяФайла">Имя файла в архиве (относительный путь)</param>
        /// <param name="путьКФайлу">Путь к файлу на диске</param>
        public void ДобавитьФайл(String имяФайла, String путьКФайлу) {
            ОписаниеФайла файл = new ОписаниеФайла();
            файл.ИмяФайла = имяФайла;
            файл.ПутьКФайлу = путьКФайлу;
            this.Файлы[имяФайла.ToUpper()] = файл;
        }
    }
}
