using System;
using System.Collections.Generic;

namespace PrivaRa.DbUpdater.Interfaces
{
    /// <summary>
    /// Обработчик команд для выполнения на сервере
    /// </summary>
    public interface ICommandsExecutor
    {
        /// <summary>
        /// Создание, в случае необходимости, таблицы в которую будут
        /// </summary>
        void CreateOrUpdateBelvinixSourceTable();

        /// <summary>
        /// Загрузка исходных текстов win-клиента в БД
        /// </summary>
        /// <param name="uploadParams"> Параметры загрузки </param>
        /// <param name="filesToUpload"> Файлы для загрузки </param>
        void UploadFiles(ModulesUploadParams uploadParams, HashSet<WinClientFileInfo> filesToUpload);

        /// <summary>
        ///     Генерация события об окончании загрузки файла
        /// </summary>
        event Action<string> OnFileUpload;

        /// <summary>
        /// Raised with the number of files before uploading starts.
        /// </summary>
        event Action<int> OnFilesUploadStart;
    }
}
