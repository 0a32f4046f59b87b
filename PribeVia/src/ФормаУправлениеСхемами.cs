/*
 * Manages a registry of working schemas on an Oracle server from one form. The constructor may
 * connect automatically, and the connect link can connect or reconnect; each successful connection
 * goes through ПриСоединении, which sets the title, loads the registry into рабочиеСхемы, binds
 * that list to the grid and reveals the hidden navigation groups. Every schema action reads the
 * focused grid row, maps it back to an index in рабочиеСхемы and works on that item with the
 * shared соединение. Edits to the list are followed by RefreshDataSource so the grid shows them.
 * Settings are saved when the form closes.
 */
#region --- using ---
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;

using Oracle.DataAccess.Client;

using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Helpers;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using PribeVia.БазовыеКлассы;
using НастройкаЛейки = PribeVia.НастройкаЛейки;

#endregion
namespace PribeVia
{
    /// <summary>
    /// Форма управления рабочими схемами.
    /// </summary>
    public partial class ФормаУправлениеСхемами : DevExpress.XtraEditors.XtraForm
    {
        #region --- fields ---
        /// <summary>
        /// Соединение с базой данных на сервере.
        /// </summary>
        private OracleConnection соединение;
        /// <summary>
        /// Список доступных для управления схем.
        /// </summary>
        private List<РабочаяСхема> рабочиеСхемы;
        /// <summary>
        /// Флаг запуска в режиме разработчика.
        /// </summary>
        public static bool ЗапускВРежимеРазработчик;
        #endregion

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ФормаУправлениеСхемами()
        {
            // Must come first: the groups, grid and skin component that later steps show, bind or
            // restyle only exist after this call.
            InitializeComponent();

            // Sets the bare program title; ПриСоединении replaces it with server details once a
            // connection exists.
            Text = Program.ЗаголовокПрограммы;

            try
            {
                // Auto-connect uses the saved connection settings without asking; with it off the
                // form opens disconnected and the management groups stay hidden.
                if (НастройкаЛейки.СекцияНастройкаСоединения.Автосоединение)
                {
                    // The final argument is true here and false in the manual connect handler. A
                    // null result means no connection was made, and the form stays in its
                    // disconnected state.
                    this.соединение = ФормаПодключения.ПолучитьСоединение(НастройкаЛейки.СекцияНастройкаСоединения.ИмяСхемы, НастройкаЛейки.СекцияНастройкаСоединения.ПарольБД, НастройкаЛейки.СекцияНастройкаСоединения.ИмяСервера, НастройкаЛейки.СекцияНастройкаСоединения.Порт, НастройкаЛейки.СекцияНастройкаСоединения.Sid, НастройкаЛейки.СекцияНастройкаСоединения.КакДБА, НастройкаЛейки.СекцияНастройкаСоединения.ИспользоватьTNS, true);
                    // соединение being non-null is what every other handler relies on, so
                    // ПриСоединении runs only after a real connection.
                    if (this.соединение != null)
                    {
                        ПриСоединении();
                    }
                    // Copied even when the connection attempt returned null, so the connection
                    // dialog keeps the configured server name.
                    ФормаПодключения.ИмяСервера = НастройкаЛейки.СекцияНастройкаСоединения.ИмяСервера;
                }
            }
            catch (Exception исключение)
            {
                // Any failure during auto-connect, including one thrown from ПриСоединении, is
                // shown in a dialog instead of stopping the form from opening.
                ФормаПоказаИсключительнойСитуации.Показать("", исключение);
            }
        }

        /// <summary>
        /// извещает все визуальные компоненты о связывании с сервером и обновляет список схем
        /// </summary>
        private void ПриСоединении()
        {
            // Needs an open соединение; both callers check it for null first.
            using (OracleCommand команда = соединение.CreateCommand())
            {
                try
                {
                    // Reads the current user, the server host and the instance name in one row
                    // from dual, for display only.
                    команда.CommandText = "select user, sys_context('userenv','server_host'), sys_context('userenv','instance_name') from dual";
                    OracleDataReader считыватель = команда.ExecuteReader();
                    if (считыватель.Read())
                    {
                        // Columns are reordered for the title. For example, user SCOTT on host
                        // db01 with instance orcl gives "<title> - Сервер: db01/orcl; Подключен
                        // как SCOTT."
                        this.Text = string.Format("{0} - Сервер: {1}/{2}; Подключен как {3}.", Program.ЗаголовокПрограммы, считыватель[1], считыватель[2], считыватель[0]);
                    }
                    считыватель.Close();
                }
                catch (Exception)
                {
                    // A failed info query only changes the title; the list is still loaded below.
                    this.Text = string.Format("{0} - Нет информации о подключении.", Program.ЗаголовокПрограммы);
                }
            }

            // Runs before the groups are shown, so if loading the registry throws, the groups stay
            // hidden.
            ОбновитьСписокСхем();

            // These four groups are hidden in the designer and are shown only here, after a
            // connection, because their handlers all use соединение and рабочиеСхемы.
            навУправлениеСхемами.Visible = true;
            навАдминистрирование.Visible = true;
            навГруппаОбновление.Visible = true;
            навРесурсыСервера.Visible = true;
        }

        /// <summary>
        /// Обновить список схем
        /// </summary>
        private void ОбновитьСписокСхем()
        {
            // Rebuilds рабочиеСхемы from the database each time instead of updating it in place.
            using (OracleCommand команда = соединение.CreateCommand())
            {
                // The user check runs before the registry is read, on the same connection.
                МенеджерПользователей менеджерПользователей = new МенеджерПользователей(соединение);
                менеджерПользователей.ПроверитьСуществованиеПользователяБарс();
                // Reads every row of the registry table. The column names used below must match
                // that table.
                команда.CommandText = "select * from belvinix.belvinix_registry t";
                // A new list replaces the old one. Any grid index taken before this call can point
                // at a different item afterward.
                рабочиеСхемы = new List<РабочаяСхема>();
                using (OracleDataReader считыватель = команда.ExecuteReader())
                {
                    while (считыватель.Read())
                    {
                        РабочаяСхема схема = new РабочаяСхема();
                        // ID comes back as an Oracle NUMBER (decimal) and is narrowed to int.
                        схема.ID = (int)считыватель.GetDecimal(считыватель.GetOrdinal("ID"));
                        схема.Название = (string)считыватель["NAME"];
                        схема.Хост = (string)считыватель["HOST"];
                        // A null PASSWORD becomes an empty string, so Пароль is never null for
                        // loaded rows.
                        if (считыватель["PASSWORD"] is DBNull)
                            схема.Пароль = String.Empty;
                        else
                            схема.Пароль = (string)считыватель["PASSWORD"];
                        схема.Схема = (string)считыватель["USERNAME"];
                        // Optional columns each have their own try/catch. A NULL value, which
                        // fails the string cast, or a missing column gives an empty string instead
                        // of dropping the row.
                        try { схема.Описание = (string)считыватель["DESCR"]; }
                        catch { схема.Описание = String.Empty; }
                        try { схема.БД = (string)считыватель["SID"]; }
                        catch { схема.БД = String.Empty; }
                        try { схема.Проект = (string)считыватель["PROJECT"]; }
                        catch { схема.Проект = String.Empty; }
                        // PORT goes through Convert.ToInt32, so a numeric or string port is
                        // accepted. NULL or unreadable values fall back to
                        // РабочаяСхема.ПортПоУмолчанию.
                        try { схема.Port = Convert.ToInt32(считыватель["PORT"]); }
                        catch { схема.Port = РабочаяСхема.ПортПоУмолчанию; }

                        рабочиеСхемы.Add(схема);
                    }
                }
            }
            // The grid columns bind by property name to Название, Проект, Схема, Хост and
            // Описание. Renaming those properties breaks the grid columns silently.
            сеткаСписокСхем.DataSource = рабочиеСхемы;
        }

        /// <summary>
        /// Нажатие на навигационную кнопку подключения к серверу
        /// </summary>
        /// <param name="sender">Объект событие</param>
        /// <param name="e">Параметры события</param>
        private void навПодключение_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            DialogResult результат;

            // Reconnecting first undoes everything ПриСоединении set up, so a failed new
            // connection leaves the form cleanly disconnected.
            if (this.соединение != null)
            {
                результат = DevExpress.XtraEditors.XtraMessageBox.Show(
                    "Перед выполнением операции подключения текущее соединение с сервером будет сброшено.\n\nПродолжить?",
                    "Подключение к серверу БД",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                // Any answer other than Yes keeps the current connection untouched.
                if (результат != DialogResult.Yes) return;

                this.соединение.Close();
                this.Text = Program.ЗаголовокПрограммы + " - Нет соединения с базой данных";
                навУправлениеСхемами.Visible = false;
                навАдминистрирование.Visible = false;
                навГруппаОбновление.Visible = false;
                навРесурсыСервера.Visible = false;
                // Unbinding the grid stops it from showing rows of the closed connection until the
                // next load.
                сеткаСписокСхем.DataSource = null;
                this.соединение = null;
            }

            // Uses the saved settings as input; a null result leaves the form disconnected after
            // the teardown above.
            this.соединение = ФормаПодключения.ПолучитьСоединение(НастройкаЛейки.СекцияНастройкаСоединения.ИмяСхемы, НастройкаЛейки.СекцияНастройкаСоединения.ПарольБД, НастройкаЛейки.СекцияНастройкаСоединения.ИмяСервера, НастройкаЛейки.СекцияНастройкаСоединения.Порт, НастройкаЛейки.СекцияНастройкаСоединения.Sid, НастройкаЛейки.СекцияНастройкаСоединения.КакДБА, НастройкаЛейки.СекцияНастройкаСоединения.ИспользоватьTNS, false);
            if (this.соединение != null)
            {
                ПриСоединении();
            }
        }

        /// <summary>
        /// Обработка нажатия на кнопку закрытия формы
        /// </summary>
        /// <param name="sender">Объект источник</param>
        /// <param name="e">Событие</param>
        private void кнопкаЗакрыть_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void навСоздатьСхему_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // A null result leaves the list unchanged; otherwise the new schema is appended
            // without reloading from the database.
            РабочаяСхема схема = ФормаРедактированияСхемы.СоздатьНовуюСхему(соединение);

            if (схема != null)
            {
                рабочиеСхемы.Add(схема);
                // List<T> raises no change notifications, so the grid has to be told to reread it
                // after every Add, RemoveAt or replacement.
                сеткаСписокСхем.RefreshDataSource();
            }
        }

        private void навОчиститьСхему_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // A negative FocusedRowHandle means no data row is focused (none, or a group row),
                // so the action is refused with a message.
                if (СписокСхем.FocusedRowHandle >= 0)
                {
                    // The row handle is a position in the sorted, grouped or filtered view;
                    // GetDataSourceRowIndex converts it to the list index. For example, after
                    // sorting by name the first visible row may be рабочиеСхемы[3].
                    int индексВИсходнойКоллекции = СписокСхем.GetDataSourceRowIndex(СписокСхем.FocusedRowHandle);
                    DialogResult результат = DevExpress.XtraEditors.XtraMessageBox.Show(
                        "Очистить схему " + рабочиеСхемы[индексВИсходнойКоллекции].Схема + "?\n\nНажав 'Да', Вы соглашаетесь с тем, что данные, хранящиеся в схеме,\n"
                        + "будут безвозвратно удалены.",
                        "Внимание",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (результат == DialogResult.Yes)
                    {
                        Cursor = Cursors.WaitCursor;
                        // Runs synchronously on the UI thread; the wait cursor is the only
                        // feedback while it works.
                        рабочиеСхемы[индексВИсходнойКоллекции].ОчиститьСхему(соединение);
                        Cursor = Cursors.Default;
                        // The success message appears only if ОчиститьСхему returned without
                        // throwing.
                        DevExpress.XtraEditors.XtraMessageBox.Show("Схема " + рабочиеСхемы[индексВИсходнойКоллекции].Схема + " успешно очищена.", "Менеджер Схем", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    Сообщить.Информацию("Небходимо выбрать схему");
                }
            }
            catch (Exception исключение)
            {
                ФормаПоказаИсключительнойСитуации.Показать("", исключение);
            }
            finally
            {
                // The finally block restores the cursor even if ОчиститьСхему throws.
                Cursor = Cursors.Default;
            }
        }

        private void навУдалитьСхему_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                if (СписокСхем.FocusedRowHandle >= 0)
                {
                    // Same handle-to-index mapping as the other schema actions; the index is
                    // reused after the dialogs, while the list is unchanged.
                    int индексВИсходнойКоллекции = СписокСхем.GetDataSourceRowIndex(СписокСхем.FocusedRowHandle);
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(
                        "Удалить схему " + рабочиеСхемы[индексВИсходнойКоллекции].Схема + "?\n\nНажав 'Да', Вы соглашаетесь с тем, что информация о схеме будет удалена из реестра схем.\n\n"
                        + "При этом, остается возможность восстановить информацию о данной схеме позднее.\n",
                        "Внимание",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // First stage: removes the registry entry only. The second prompt decides
                        // whether the database user is dropped as well.
                        рабочиеСхемы[индексВИсходнойКоллекции].Удалить(соединение);
                        if (DevExpress.XtraEditors.XtraMessageBox.Show(
                            "Удалить данные и пользователя?\n\nНажав 'Да', Вы соглашаетесь с тем, что данные, хранящиеся в схеме,\n"
                            + "а также пользователь-владелец схемы будут безвозвратно удалены.",
                            "Внимание",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Cursor = Cursors.WaitCursor;
                            using (OracleCommand команда = соединение.CreateCommand())
                            {
                                // A user name cannot be a bind variable in DDL, so it is bound as
                                // data and passed through dbms_assert.simple_sql_name, which
                                // rejects anything that is not a plain identifier, before being
                                // joined into the dynamic DROP USER ... CASCADE.
                                команда.CommandText = "begin execute immediate 'drop user ' || dbms_assert.simple_sql_name(:username) || ' CASCADE '; end;";
                                команда.Parameters.Add("username", OracleDbType.Varchar2).Value = рабочиеСхемы[индексВИсходнойКоллекции].Схема;
                                команда.ExecuteNonQuery();
                            }
                            Cursor = Cursors.Default;
                        }
                        // The item is removed from the list whether or not the user was dropped.
                        // If the drop throws, this line is skipped and the row stays in the grid
                        // until the list is reloaded.
                        рабочиеСхемы.RemoveAt(индексВИсходнойКоллекции);
                        сеткаСписокСхем.RefreshDataSource();
                    }
                }
                else
                {
                    Сообщить.Информацию("Небходимо выбрать схему");
                }
            }
            catch (Exception исключение)
            {
                // The cursor is reset here because a failure can happen while the wait cursor is
                // set.
                Cursor = Cursors.Default;
                ФормаПоказаИсключительнойСитуации.Показать("", исключение);
            }
        }

        /// <summary>
        /// Нажатие на кнопку Обновить по клиентской части
        /// </summary>
        /// <param name="sender">Объект событие</param>
        /// <param name="e">Параметры события</param>
        private void навПролитьСхему_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                if (СписокСхем.FocusedRowHandle >= 0)
                {
                    int индексВИсходнойКоллекции = СписокСхем.GetDataSourceRowIndex(СписокСхем.FocusedRowHandle);

                    // Passes the shared connection and the selected schema object to the update
                    // routine; the list is not reloaded afterward.
                    ФормаУстановкиОбновления.ПролитьСхему(соединение, рабочиеСхемы[индексВИсходнойКоллекции]);
                }
                else { Сообщить.Информацию("Небходимо выбрать схему"); }
            }
            catch (Exception исключение)
            {
                ФормаПоказаИсключительнойСитуации.Показать("", исключение);
            }
        }

        /// <summary>
        /// Событие нажатия на кнопку 'Изменить'
        /// </summary>
        /// <param name="sender">Объект источник</param>
        /// <param name="e">Событие навигационной панели</param>
        private void навИзменить_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                if (СписокСхем.FocusedRowHandle >= 0)
                {
                    int индексВИсходнойКоллекции = СписокСхем.GetDataSourceRowIndex(СписокСхем.FocusedRowHandle);
                    // A non-null result is stored at the same index, replacing the old object;
                    // null leaves the entry as it was.
                    РабочаяСхема схема = ФормаРедактированияСхемы.РедактироватьСхему(соединение, рабочиеСхемы[индексВИсходнойКоллекции]);
                    if (схема != null)
                    {
                        рабочиеСхемы[индексВИсходнойКоллекции] = схема;
                        сеткаСписокСхем.RefreshDataSource();
                    }
                }
                else
                {
                    Сообщить.Информацию("Небходимо выбрать схему");
                }
            }
            catch (Exception исключение)
            {
                ФормаПоказаИсключительнойСитуации.Показать("", исключение);
            }
        }

        private void навЭкпорт_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                if (СписокСхем.FocusedRowHandle >= 0)
                {
                    int индексВИсходнойКоллекции = СписокСхем.GetDataSourceRowIndex(СписокСхем.FocusedRowHandle);
                    // Export and import take only the schema object and not соединение.
                    ФормаЭкспортИмпорт.ЭкспортСхемы(рабочиеСхемы[индексВИсходнойКоллекции]);
                }
                else
                {
                    Сообщить.Информацию("Небходимо выбрать схему");
                }
            }
            catch (Exception исключение)
            {
                ФормаПоказаИсключительнойСитуации.Показать("", исключение);
            }
        }

        private void навИморт_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                if (СписокСхем.FocusedRowHandle >= 0)
                {
                    int индексВИсходнойКоллекции = СписокСхем.GetDataSourceRowIndex(СписокСхем.FocusedRowHandle);
                    // Works on the selected registry entry like export; the grid is not refreshed
                    // afterward.
                    ФормаЭкспортИмпорт.ИмпортСхемы(рабочиеСхемы[индексВИсходнойКоллекции]);
                }
                else
                {
                    Сообщить.Информацию("Небходимо выбрать схему");
                }
            }
            catch (Exception исключение)
            {
                ФормаПоказаИсключительнойСитуации.Показать("", исключение);
            }
        }


        /// <summary>
        /// Закрытие формы
        /// </summary>
        /// <param name="sender">Объект источник</param>
        /// <param name="e">Событие закрытия формы</param>
        private void формаУправлениеСхемами_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This is the only save point for the settings, so an auto-connect choice made in this
            // session is written when the form closes.
            НастройкаЛейки.Сохранить();
        }

        /// <summary>
        /// двойной щелчок по сетке - редактирование параметров схемы
        /// </summary>
        /// <param name="sender">объект источник</param>
        /// <param name="e">аргументы</param>
        private void СписокСхем_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The hit test uses the current mouse position, so double-clicks on headers, the
                // footer or empty space do nothing.
                GridHitInfo информация = (GridHitInfo)сеткаСписокСхем.MainView.CalcHitInfo(сеткаСписокСхем.PointToClient(MousePosition));
                if (информация.InRow)
                {
                    // Reuses the edit handler with null event args; that handler never reads e.
                    навИзменить_LinkClicked(sender, null);
                }
            }
            catch (Exception исключение)
            {
                ФормаПоказаИсключительнойСитуации.Показать("", исключение);
            }
        }

        /// <summary>
        /// Обработчик нажатия на кнопку использования автосоединения
        /// </summary>
        /// <param name="sender">объект источник</param>
        /// <param name="e">аргументы</param>
        private void навАвтосоединение_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Only the flag is stored. It takes effect on the next start, when the constructor
            // checks it, and is saved by the FormClosed handler.
            НастройкаЛейки.СекцияНастройкаСоединения.Автосоединение = Сообщить.Вопрос("Использовать автосоединение?", "Менеджер схем", КнопкиСообщения.ДаНет) == РезультатДиалога.Да;
        }

        private void навУстановитьИзФайлаОбновления_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                if (СписокСхем.FocusedRowHandle >= 0)
                {
                    // The dialog is configured through properties and must get them before
                    // ShowDialog.
                    int индексВИсходнойКоллекции = СписокСхем.GetDataSourceRowIndex(СписокСхем.FocusedRowHandle);
                    ФормаПросмотраФайлаОбновления ф = new ФормаПросмотраФайлаОбновления();
                    ф.Соединение = соединение;
                    ф.СхемаОбновления = рабочиеСхемы[индексВИсходнойКоллекции];
                    ф.ЗакрыватьФорму = false;
                    ф.ПоказыватьФормуОбновления = true;
                    ф.ShowDialog();
                    // Dispose runs after the modal dialog closes; a throw from ShowDialog skips it
                    // and goes to the handler below.
                    ф.Dispose();
                }
                else { Сообщить.Информацию("Небходимо выбрать схему"); }
            }
            catch (Exception исключение)
            {
                ФормаПоказаИсключительнойСитуации.Показать("", исключение);
            }
        }

        private void ФормаУправлениеСхемами_Load(object sender, EventArgs e)
        {
            // Runs at load, after the constructor, so a skin from the settings file replaces the
            // designer's "Money Twins" default.
            this.ЗагрузитьСкинИзДизайнера();
        }

        /// <summary>
        /// Установка стиля и темы
        /// </summary>
        private void ЗагрузитьСкинИзДизайнера()
        {
            try
            {
                // The relative path depends on the process working directory; with no file the
                // designer skin is kept.
                if (File.Exists(@".\НастройкиДизайнера.xml"))
                {
                    XmlDocument док = new XmlDocument();
                    док.Load(@".\НастройкиДизайнера.xml");

                    XmlNode вузелСкина = док.SelectSingleNode("НастройкиДизайнера/НаименованиеСкина");
                    // A missing node gives an empty skin name, an empty style and "False" for the
                    // theme flag.
                    string скин = вузелСкина == null ? String.Empty : вузелСкина.InnerText;

                    XmlNode вузелСтиля = док.SelectSingleNode("НастройкиДизайнера/НаименованиеСтиля");
                    string стиль = вузелСтиля == null ? String.Empty : вузелСтиля.InnerText;

                    XmlNode вузелТемы = док.SelectSingleNode("НастройкиДизайнера/ИспользоватьТемуОС");
                    string тема = вузелТемы == null ? Boolean.FalseString : вузелТемы.InnerText;

                    // The skin name is set before Boolean.Parse. If the theme text is not True or
                    // False, the parse throws, the new skin name stays applied, and the theme and
                    // style lines are skipped.
                    defaultLookAndFeel1.LookAndFeel.SkinName = скин;
                    defaultLookAndFeel1.LookAndFeel.UseWindowsXPTheme = Boolean.Parse(тема);
                    // Skin is the default style; the switch only changes it for one of the five
                    // known names. Any other value, including empty, keeps Skin.
                    defaultLookAndFeel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;

                    switch (стиль)
                    {
                        case "Skin":
                            defaultLookAndFeel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
                            break;
                        case "Flat":
                            defaultLookAndFeel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
                            break;
                        case "Office2003":
                            defaultLookAndFeel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
                            break;
                        case "Style3D":
                            defaultLookAndFeel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
                            break;
                        case "UltraFlat":
                            defaultLookAndFeel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
                            break;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The first argument is passed as null. The list is reloaded only when the install reports
        /// success.
        /// </summary>
        private void navУстановитьПриложение_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            МенеджерСхем менеджерСхем = new МенеджерСхем();
            if (менеджерСхем.УстановитьПриложение(null, соединение)) ОбновитьСписокСхем();
        }

        private void навПомощьОПрограмме_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                // Launches an external help viewer at a fixed install path; if it is absent,
                // Process.Start throws and the error is shown.
                System.Diagnostics.Process.Start(@"C:\Program Files\Common Files\microsoft shared\Help 8\dexplore.exe",
                    "/helpcol ms-help://ZenveRa /LaunchFKeywordTopic \"HelpIndex_SMan_Intro\"");
            }
            catch (System.Exception исключение)
            {
                ФормаПоказаИсключительнойСитуации.Показать(string.Empty, исключение);
            }
        }

        private void навРес_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Gets the current connection and runs modally; no exception handling wraps this call,
            // unlike the other actions.
            DradeVel ф = new DradeVel(соединение);
            ф.ShowDialog();
            ф.Dispose();
        }
    }
}
