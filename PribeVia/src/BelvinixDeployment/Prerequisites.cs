using System;
using System.Collections.Generic;

using BelvinixDeployment.Domain;

namespace BelvinixDeployment.Prerequisites
{
    /// <summary>
    /// Условие установки: имя требования и его значение
    /// </summary>
    [Serializable]
    public class PrerequisiteCondition
    {
        public string Prerequisite { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Результат проверки одного условия
    /// </summary>
    [Serializable]
    public class PrerequisiteCheckResult
    {
        public bool Passed { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Обязательные условия: не выполненное отменяет установку
    /// </summary>
    [Serializable]
    public class LimitationList : List<PrerequisiteCondition>
    {
    }

    /// <summary>
    /// Рекомендуемые условия
    /// </summary>
    [Serializable]
    public class PrerequisiteList : List<PrerequisiteCondition>
    {
    }

    /// <summary>
    /// Обработчик условий; null - условие ему не известно
    /// </summary>
    public interface IPrerequisiteChecker
    {
        PrerequisiteCheckResult Check(PrerequisiteCondition condition, InstallationDescription description);
    }
}
