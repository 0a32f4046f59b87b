/*
 * Three exception types, each with only the three standard Exception constructors and no state of
 * their own. The client updater throws the first two without a message and keeps the details in
 * its ОшибкиОбновления list.
 */
using System;

namespace PribeVia
{
    /// <summary>
    /// Thrown when the client run wrote an Обновление log and exited with code 1.
    /// </summary>
    public class ОшибкаПриОбновленииСтруктурыБД : Exception
    {
        public ОшибкаПриОбновленииСтруктурыБД()
            : base()
        {

        }

        public ОшибкаПриОбновленииСтруктурыБД(String текстСообщения)
            : base(текстСообщения)
        {

        }

        public ОшибкаПриОбновленииСтруктурыБД(String текстСообщения, Exception ВнутреннееИсключение)
            : base(текстСообщения, ВнутреннееИсключение)
        {

        }
    }

    /// <summary>
    /// Thrown when the client's log root is anything but Обновление, which the updater reads as a
    /// failed build.
    /// </summary>
    public class ОшибкаПриПостроенииПриложения : Exception
    {
        public ОшибкаПриПостроенииПриложения()
            : base()
        {

        }

        public ОшибкаПриПостроенииПриложения(String текстСообщения)
            : base(текстСообщения)
        {

        }

        public ОшибкаПриПостроенииПриложения(String текстСообщения, Exception ВнутреннееИсключение)
            : base(текстСообщения, ВнутреннееИсключение)
        {

        }
    }

    public class ОшибкаНесоответствияВерсий : Exception
    {
        public ОшибкаНесоответствияВерсий()
            : base()
        {

        }

        public ОшибкаНесоответствияВерсий(String текстСообщения)
            : base(текстСообщения)
        {

        }

        public ОшибкаНесоответствияВерсий(String текстСообщения, Exception ВнутреннееИсключение)
            : base(текстСообщения, ВнутреннееИсключение)
        {

        }
    }
}
