using System;

namespace BelvinixDeployment.Domain
{
    /// <summary>
    /// Описание установки (схемы), передаваемое обработчикам проверки ограничений
    /// </summary>
    [Serializable]
    public class InstallationDescription
    {
        /// <summary>
        /// Members are unchecked; a checker receives unset strings as null, Port as zero and the
        /// flag as false.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string SID { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string Schema { get; set; }
        public string Password { get; set; }
        public string Project { get; set; }
        public bool IsAuthenticationServerUsed { get; set; }
    }
}
