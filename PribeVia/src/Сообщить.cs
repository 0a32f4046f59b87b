using System;
using System.Windows.Forms;


namespace PribeVia
{
    /// <summary>
    /// Класс сообщений
    /// </summary>
    public class Сообщить
    {
        /// <summary>
        /// Отображает информационное сообщение с указанным заголовком
        /// </summary>
        /// <param name="сообщение">Текст сообщения</param>
        /// <param name="заголовок">Заголовок окна</param>
        /// <returns>Результат взаимодействия наклиента с сообщением</returns>
        public static РезультатДиалога Информацию(String сообщение, String заголовок)
        {
            // The DialogResult is cast straight to РезультатДиалога, so the two enums must share
            // numeric values.
            return (РезультатДиалога)DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, заголовок, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Отображает информационное сообщение
        /// </summary>
        /// <param name="сообщение">Текст сообщения</param>
        /// <returns>Результат взаимодействия наклиента с сообщением</returns>
        public static РезультатДиалога Информацию(String сообщение)
        {
            // Same as the overload with a title, but with a fixed title "Информация".
            return (РезультатДиалога)DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Отображает информационное сообщение с указанием кнопок ответа и заголовком
        /// </summary>
        /// <param name="сообщение">Текст сообщения</param>
        /// <param name="заголовок">Заголовок</param>
        /// <param name="кнопки">Кнопки ответа пользователя</param>
        /// <returns>Результат взаимодействия наклиента с сообщением</returns>
        public static РезультатДиалога Информацию(String сообщение, String заголовок, КнопкиСообщения кнопки)
        {
            // КнопкиСообщения is cast to MessageBoxButtons, so its numeric values must match
            // MessageBoxButtons.
            return (РезультатДиалога)DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, заголовок, (MessageBoxButtons)кнопки, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Отображает сообщение об ошибке с указанным заголовком
        /// </summary>
        /// <param name="сообщение">Текст сообщения</param>
        /// <param name="заголовок">Заголовок окна</param>
        /// <returns>Результат взаимодействия наклиента с сообщением</returns>
        public static РезультатДиалога Ошибку(String сообщение, String заголовок)
        {
            // Error icon, otherwise the same as Информацию. The cast depends on the same value
            // match.
            return (РезультатДиалога)DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, заголовок, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Отображает сообщение об ошибке
        /// </summary>
        /// <param name="сообщение">Текст сообщения</param>
        /// <returns>Результат взаимодействия наклиента с сообщением</returns>
        public static РезультатДиалога Ошибку(String сообщение)
        {
            // Fixed title "Ошибка".
            return (РезультатДиалога)DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Отображает сообщение об ошибке с указанием кнопок ответа и заголовком
        /// </summary>
        /// <param name="сообщение">Текст сообщения</param>
        /// <param name="заголовок">Заголовок</param>
        /// <param name="кнопки">Кнопки ответа пользователя</param>
        /// <returns>Результат взаимодействия наклиента с сообщением</returns>
        public static РезультатДиалога Ошибку(String сообщение, String заголовок, КнопкиСообщения кнопки)
        {
            // The buttons cast depends on КнопкиСообщения matching MessageBoxButtons.
            return (РезультатДиалога)DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, заголовок, (MessageBoxButtons)кнопки, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Отображает сообщение-предупреждение с указанным заголовком
        /// </summary>
        /// <param name="сообщение">Текст сообщения</param>
        /// <param name="заголовок">Заголовок окна</param>
        /// <returns>Результат взаимодействия наклиента с сообщением</returns>
        public static РезультатДиалога Предупреждение(String сообщение, String заголовок)
        {
            // Warning icon with OK only.
            return (РезультатДиалога)DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, заголовок, MessageBoxButtons.OK,  MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Отображает сообщение-предупреждение
        /// </summary>
        /// <param name="сообщение">Текст сообщения</param>
        /// <returns>Результат взаимодействия наклиента с сообщением</returns>
        public static РезультатДиалога Предупреждение(String сообщение)
        {
            // Fixed title "Предупреждение".
            return (РезультатДиалога)DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        
        /// <summary>
        /// Отображает сообщение-предупреждение с указанием кнопок ответа и заголовком
        /// </summary>
        /// <param name="сообщение">Текст сообщения</param>
        /// <param name="заголовок">Заголовок</param>
        /// <param name="кнопки">Кнопки ответа пользователя</param>
        /// <returns>Результат взаимодействия наклиента с сообщением</returns>
        public static РезультатДиалога Предупреждение(String сообщение, String заголовок, КнопкиСообщения кнопки)
        {
            // The buttons cast depends on the enum value match.
            return (РезультатДиалога)DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, заголовок, (MessageBoxButtons)кнопки, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Отображает сообщение-вопрос
        /// </summary>
        /// <param name="сообщение">Текст сообщения</param>
        /// <returns>Результат взаимодействия наклиента с сообщением</returns>
        public static РезультатДиалога Вопрос(String сообщение)
        {
            // Always Yes/No. The caller compares the result with the РезультатДиалога values for
            // Yes and No.
            return (РезультатДиалога)DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, "Вопрос?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Отображает сообщение-вопрос с указанием заголовка и кнопок ответа
        /// </summary>
        /// <param name="сообщение">Текст сообщения</param>
        /// <param name="заголовок">Заголовок окна</param>
        /// <param name="кнопки">Кнопки ответа пользователя</param>
        /// <returns>Результат взаимодействия наклиента с сообщением</returns>
        public static РезультатДиалога Вопрос(String сообщение, String заголовок, КнопкиСообщения кнопки)
        {
            // The buttons are chosen by the caller. The result depends on the same enum value
            // matches.
            return (РезультатДиалога)DevExpress.XtraEditors.XtraMessageBox.Show(сообщение, заголовок, (MessageBoxButtons)кнопки, MessageBoxIcon.Question);
        }
    }
}
