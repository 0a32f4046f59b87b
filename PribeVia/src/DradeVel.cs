/*
 * Manages one reference-distribution row in the Oracle table BELVINIX.BELVINIX_EXTSTORE, found by
 * the fixed key 'ДистрибутивСтартера', through a small dialog form. On load,
 * ПроверитьНаличиеЭталонногоДистрибутива queries the row, sets the shared flag
 * отсутствуетДистрибутив, and fills the version, date, size and checkbox controls. Installing
 * works in three steps. The user picks an executable.
 * ПолучитьСписокДоступныхФайловИВыполнитьАрхивацию packs that file's folder into a .bp2 archive
 * next to the folder. The archive is then stored as a BLOB, with an INSERT or an UPDATE chosen by
 * the flag. Install and delete both reread the row afterwards, so the flag and the controls stay
 * in step. The checkbox click writes only NOT_USED, and only after the user confirms.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;
using Zalnovel.Архиватор;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace PribeVia
{
    /// <summary>
    /// Every database call here runs synchronously inside a UI event handler. The wait cursor is
    /// set around the slow steps.
    /// </summary>
    public class DradeVel : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set only by the constructor that takes a connection. Every handler that touches the
        /// table uses it, including the Load handler. The parameterless constructor leaves it null,
        /// so the form must be built with a connection before it is shown.
        /// </summary>
        private OracleConnection соединение;
        /// <summary>
        /// Starts true and is cleared only by ПроверитьНаличиеЭталонногоДистрибутива when it finds
        /// the row. It chooses INSERT or UPDATE on install. It decides whether the delete button
        /// and the checkbox are enabled. It also decides whether the checkbox click writes
        /// anything.
        /// </summary>
        bool отсутствуетДистрибутив = true;

        public DradeVel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the connection after the controls are built. The Load handler then reads the table
        /// with it.
        /// </summary>
        public DradeVel(OracleConnection соединение)
        {
            InitializeComponent();
            this.соединение = соединение;
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Кнопка закрытия формы
        /// </summary>
        private void кнопкаЗакрыть_Click(object sender, EventArgs e)
        {
            // The close button also has DialogResult Cancel and is the form's CancelButton, so
            // pressing Escape reaches this handler too.
            this.Close();
        }


        /// <summary>
        /// Asks for confirmation, quoting the file version of the chosen executable, then packs
        /// that executable's folder and writes the archive into the single row. The INSERT branch
        /// runs when the last check found no row, and the UPDATE branch runs otherwise. Both
        /// branches bind the same values.
        /// </summary>
        private void кнопкаУстановитьНовуюВерсию_Click(object sender, EventArgs e)
        {
            string файлДляВставкиНаСервер = "";
            // Необходимо предусмотреть корректное выполнение в случае отображения диалога открытия файла более одного раза
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Repaints the area left by the closed file dialog before the modal message box
                // appears.
                Refresh();
                if (отсутствуетДистрибутив)
                {
                    // The version comes from the executable's version resource. Concatenating a
                    // null FileVersion yields an empty string, so a file without one shows no
                    // number.
                    if (XtraMessageBox.Show("Вы действительно хотите установить эталонный дистрибутив версии " + FileVersionInfo.GetVersionInfo(openFileDialog.FileName).FileVersion + "?", "Установка эталонного дистрибутива", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        Refresh();
                        // The stream is opened only to check that the chosen file can be read, and
                        // it is disposed at the end of the block. The bytes sent to the server
                        // come from the packed archive, not from this stream.
                        using (Stream выбранныйФайл = openFileDialog.OpenFile())
                        if (выбранныйФайл != null)
                        {
                            // The root is the folder of the chosen file. For
                            // C:\dist\app\БарсСтарт.exe, the substring up to the last separator is
                            // C:\dist\app, and the call returns C:\dist\app.bp2. Passing an empty
                            // base folder and an empty version selects the packing branch.
                            файлДляВставкиНаСервер = ПолучитьСписокДоступныхФайловИВыполнитьАрхивацию(openFileDialog.FileName.Substring(0, openFileDialog.FileName.LastIndexOf(Path.DirectorySeparatorChar)), "", "");
                            using (OracleCommand комманда = соединение.CreateCommand())
                            {
                                try
                                {
                                    // The INSERT relies on no row with this key existing yet; the
                                    // flag from the last check is what guards that.
                                    комманда.CommandText =
                                        "insert into BELVINIX.BELVINIX_EXTSTORE(RESOURCE_ID,RESOURCE_DATE,FILE_DESC,FILE_NAME,FILE_CONTENT,FILE_VERSION,FILE_SIZE,NOT_USED) values (:RESOURCE_ID,:RESOURCE_DATE,:FILE_DESC,:FILE_NAME,:FILE_CONTENT,:FILE_VERSION,:FILE_SIZE,:NOT_USED) ";
                                    OracleParameter RESOURCE_ID = new OracleParameter("RESOURCE_ID", OracleDbType.Varchar2, ParameterDirection.Input);
                                    OracleParameter RESOURCE_DATE = new OracleParameter("RESOURCE_DATE", OracleDbType.Date, ParameterDirection.Input);
                                    OracleParameter FILE_DESC = new OracleParameter("FILE_DESC", OracleDbType.Varchar2, ParameterDirection.Input);
                                    OracleParameter FILE_NAME = new OracleParameter("FILE_NAME", OracleDbType.Varchar2, ParameterDirection.Input);
                                    OracleParameter FILE_CONTENT = new OracleParameter("FILE_CONTENT", OracleDbType.Blob, ParameterDirection.Input);
                                    OracleParameter FILE_VERSION = new OracleParameter("FILE_VERSION", OracleDbType.Varchar2, ParameterDirection.Input);
                                    OracleParameter FILE_SIZE = new OracleParameter("FILE_SIZE", OracleDbType.Long, ParameterDirection.Input);
                                    OracleParameter NOT_USED = new OracleParameter("NOT_USED", OracleDbType.Long, ParameterDirection.Input);
                                    // ODP.NET binds parameters by position unless BindByName is
                                    // set. The Add calls therefore follow the order of the
                                    // placeholders in the SQL text, and reordering either one
                                    // breaks the binding.
                                    комманда.Parameters.Add(RESOURCE_ID);
                                    комманда.Parameters.Add(RESOURCE_DATE);
                                    комманда.Parameters.Add(FILE_DESC);
                                    комманда.Parameters.Add(FILE_NAME);
                                    комманда.Parameters.Add(FILE_CONTENT);
                                    комманда.Parameters.Add(FILE_VERSION);
                                    комманда.Parameters.Add(FILE_SIZE);
                                    комманда.Parameters.Add(NOT_USED);
                                    // The update, delete, select and NOT_USED statements all use
                                    // this same key in their WHERE clauses, so the string must
                                    // match in every one of them.
                                    RESOURCE_ID.Value = "ДистрибутивСтартера";
                                    using (OracleCommand комманда1 = соединение.CreateCommand())
                                    {
                                        // The date is taken from the database server's clock with
                                        // a separate query, so it reflects the server rather than
                                        // the workstation.
                                        комманда1.CommandText = "SELECT SYSDATE FROM DUAL";
                                        RESOURCE_DATE.Value = комманда1.ExecuteScalar();
                                    }
                                    FILE_DESC.Value = "Эталонный дистрибутив Стартера Орион";
                                    FILE_NAME.Value = "ДистрибутивСтартера.bp2";
                                    // This is the same version string the confirmation message
                                    // showed.
                                    FILE_VERSION.Value = FileVersionInfo.GetVersionInfo(openFileDialog.FileName).FileVersion;
                                    // Every newly installed or replaced package is stored with
                                    // NOT_USED = 1, so after a reload the checkbox "Не используется"
                                    // comes up checked until the administrator toggles it.
                                    NOT_USED.Value = 1;
                                    // A temporary BLOB on the same connection is filled from the
                                    // archive bytes and bound as FILE_CONTENT. It is disposed only
                                    // after the statement has run.
                                    using (OracleBlob блоб = new OracleBlob(соединение))
                                    {
                                        Byte[] буфер = File.ReadAllBytes(файлДляВставкиНаСервер);
                                        блоб.Write(буфер, 0, буфер.Length);
                                        // The size is stored in whole kilobytes by integer
                                        // division, which matches the "(КБ)" label. For example,
                                        // 1500 bytes gives 1, 1023 bytes gives 0, and 2048 bytes
                                        // gives 2.
                                        FILE_SIZE.Value = буфер.LongLength / 1024;
                                        FILE_CONTENT.Value = блоб;
                                        комманда.ExecuteNonQuery();
                                        // Rereading after a successful insert clears the flag. A
                                        // second install in the same session then takes the UPDATE
                                        // branch.
                                        ПроверитьНаличиеЭталонногоДистрибутива();
                                    }
                                }
                                catch (Exception исключение) { throw new Exception(исключение.Message); }
                                finally
                                {
                                    // The cursor is restored whether the statement succeeded or
                                    // threw.
                                    this.Cursor = Cursors.Default;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The current version in the message comes from the text box filled by the
                    // last check, not from a fresh query.
                    if (XtraMessageBox.Show("Вы действительно хотите заменить существующий эталонный дистрибутив версии " + txtТекущаяВерсия.Text + " новой версией " + FileVersionInfo.GetVersionInfo(openFileDialog.FileName).FileVersion + "?", "Установка эталонного дистрибутива", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        Refresh();
                        using (Stream выбранныйФайл = openFileDialog.OpenFile())
                        if (выбранныйФайл != null)
                        {
                            // Packs the folder exactly as the insert branch does.
                            файлДляВставкиНаСервер = ПолучитьСписокДоступныхФайловИВыполнитьАрхивацию(openFileDialog.FileName.Substring(0, openFileDialog.FileName.LastIndexOf(Path.DirectorySeparatorChar)), "", "");
                            using (OracleCommand комманда = соединение.CreateCommand())
                            {
                                try
                                {
                                    // Overwrites every column of the row matched by the fixed key,
                                    // writing RESOURCE_ID back with the same value. Parameters are
                                    // again added in placeholder order.
                                    комманда.CommandText =
                                        "update BELVINIX.BELVINIX_EXTSTORE set RESOURCE_ID=:RESOURCE_ID,RESOURCE_DATE=:RESOURCE_DATE,FILE_DESC=:FILE_DESC,FILE_NAME=:FILE_NAME,FILE_CONTENT=:FILE_CONTENT,FILE_VERSION=:FILE_VERSION,FILE_SIZE=:FILE_SIZE,NOT_USED=:NOT_USED where RESOURCE_ID='ДистрибутивСтартера'";
                                    OracleParameter RESOURCE_ID = new OracleParameter("RESOURCE_ID", OracleDbType.Varchar2, ParameterDirection.Input);
                                    OracleParameter RESOURCE_DATE = new OracleParameter("RESOURCE_DATE", OracleDbType.Date, ParameterDirection.Input);
                                    OracleParameter FILE_DESC = new OracleParameter("FILE_DESC", OracleDbType.Varchar2, ParameterDirection.Input);
                                    OracleParameter FILE_NAME = new OracleParameter("FILE_NAME", OracleDbType.Varchar2, ParameterDirection.Input);
                                    OracleParameter FILE_CONTENT = new OracleParameter("FILE_CONTENT", OracleDbType.Blob, ParameterDirection.Input);
                                    OracleParameter FILE_VERSION = new OracleParameter("FILE_VERSION", OracleDbType.Varchar2, ParameterDirection.Input);
                                    OracleParameter FILE_SIZE = new OracleParameter("FILE_SIZE", OracleDbType.Long, ParameterDirection.Input);
                                    OracleParameter NOT_USED = new OracleParameter("NOT_USED", OracleDbType.Long, ParameterDirection.Input);
                                    комманда.Parameters.Add(RESOURCE_ID);
                                    комманда.Parameters.Add(RESOURCE_DATE);
                                    комманда.Parameters.Add(FILE_DESC);
                                    комманда.Parameters.Add(FILE_NAME);
                                    комманда.Parameters.Add(FILE_CONTENT);
                                    комманда.Parameters.Add(FILE_VERSION);
                                    комманда.Parameters.Add(FILE_SIZE);
                                    комманда.Parameters.Add(NOT_USED);
                                    RESOURCE_ID.Value = "ДистрибутивСтартера";
                                    using (OracleCommand комманда1 = соединение.CreateCommand())
                                    {
                                        комманда1.CommandText = "SELECT SYSDATE FROM DUAL";
                                        RESOURCE_DATE.Value = комманда1.ExecuteScalar();
                                    }
                                    FILE_DESC.Value = "Эталонный дистрибутив Стартера Орион";
                                    FILE_NAME.Value = "ДистрибутивСтартера.bp2";
                                    FILE_VERSION.Value = FileVersionInfo.GetVersionInfo(openFileDialog.FileName).FileVersion;
                                    // Replacing the package resets NOT_USED to 1, the same as a
                                    // fresh install.
                                    NOT_USED.Value = 1;
                                    using (OracleBlob блоб = new OracleBlob(соединение))
                                    {
                                        Byte[] буфер = File.ReadAllBytes(файлДляВставкиНаСервер);
                                        блоб.Write(буфер, 0, буфер.Length);
                                        // Uses the same kilobyte rounding as the insert branch.
                                        FILE_SIZE.Value = буфер.LongLength / 1024;
                                        FILE_CONTENT.Value = блоб;
                                        комманда.ExecuteNonQuery();
                                        // Refills the fields with the new version, date and size.
                                        ПроверитьНаличиеЭталонногоДистрибутива();
                                    }
                                }
                                catch (Exception исключение) { throw new Exception(исключение.Message); }
                                finally
                                {
                                    this.Cursor = Cursors.Default;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// With an empty БазовыйКаталог, it gathers top-level files from root, packs them into one
        /// archive and returns that archive's path. With a non-empty base, it scans all subfolders
        /// and builds ИнформацияОбИсходниках entries instead. Both calls in this form pass empty
        /// strings.
        /// </summary>
        internal string ПолучитьСписокДоступныхФайловИВыполнитьАрхивацию(
                string root, string БазовыйКаталог, string ВерсияКомпонеты)
        {
            List<PribeVia.БазовыеКлассы.РабочаяСхема.ИнформацияОбИсходниках> список = new List<PribeVia.БазовыеКлассы.РабочаяСхема.ИнформацияОбИсходниках>();
            // A missing folder stops the method before anything is listed or written, and the
            // message includes the path.
            if (!Directory.Exists(root))
            {
                throw new Exception("Не найден путь " + root);
            }

            string[] files;
            if (String.IsNullOrEmpty(БазовыйКаталог))
            {
                // With an empty base, only files directly in root are taken, because GetFiles
                // searches the top directory by default. They are collected in a fixed order:
                // executables, then libraries, then .compiled files.
                string[] конечныеФайлыСтартера = Directory.GetFiles(root, "*.exe");
                string[] конечныеБиблиотеки = Directory.GetFiles(root, "*.dll");
                string[] Компонеты = Directory.GetFiles(root, "*.compiled");
                // The array is sized to the sum of the three lists, and each list is copied at its
                // offset. For example, 2 exe, 5 dll and 3 compiled files give 10 slots, with the
                // libraries at 2..6 and the compiled files at 7..9.
                files = new string[конечныеФайлыСтартера.Length + конечныеБиблиотеки.Length + Компонеты.Length];
                конечныеФайлыСтартера.CopyTo(files, 0);
                конечныеБиблиотеки.CopyTo(files, конечныеФайлыСтартера.Length);
                Компонеты.CopyTo(files, конечныеФайлыСтартера.Length + конечныеБиблиотеки.Length);
            }
            else
            {
                // With a non-empty base, every file under root at any depth is taken.
                files = Directory.GetFiles(root, "*", SearchOption.AllDirectories);
            }
            //добавляем файл версии Компоненты
            if (!String.IsNullOrEmpty(БазовыйКаталог))
            {
                // The version entry goes first in the list and points at Версия.Zalnovel in root
                // with the given version. The loop below skips that file name, so the file is not
                // listed twice.
                var версия = new PribeVia.БазовыеКлассы.РабочаяСхема.ИнформацияОбИсходниках();
                версия.ПутьНаСервере = БазовыйКаталог + "\\" + "Версия.Zalnovel";
                версия.Путь = System.IO.Path.Combine(root, "Версия.Zalnovel");
                версия.Версия = ВерсияКомпонеты;
                список.Add(версия);
            }

            БарсАрхив файлы = new БарсАрхив();
            foreach (string filename in files)
            {
                // Names are compared after ToUpper, so Ядро.dll and ЯДРО.DLL both match. These
                // four file names are never packed or listed.
                if (Path.GetFileName(filename).ToUpper() != "ВЕРСИЯ.ZALNOVEL" &&
                    Path.GetFileName(filename).ToUpper() != "ЯДРО.DLL" &&
                    Path.GetFileName(filename).ToUpper() != "ПРИЛОЖЕНИЕ.DLL" &&
                    Path.GetFileName(filename).ToUpper() != "ПЛАТФОРМА.DLL"
                )
                {
                    if (String.IsNullOrEmpty(БазовыйКаталог))
                    {
                        // The entry name is the path relative to root, without the leading
                        // separator. For example, C:\dist\app\x.dll with root C:\dist\app gives
                        // x.dll.
                        var имяфайла = filename.Substring(root.Length + 1);
                        файлы.ДобавитьФайл(имяфайла, filename);
                    }
                    else
                    {
                        var версия = new PribeVia.БазовыеКлассы.РабочаяСхема.ИнформацияОбИсходниках();
                        версия.Версия = System.Diagnostics.FileVersionInfo.GetVersionInfo(filename).FileVersion;
                        версия.Путь = filename;
                        // The server path keeps the leading separator after the base. For example,
                        // root C:\src, file C:\src\lib\a.dll and base Base give Base\lib\a.dll.
                        версия.ПутьНаСервере = БазовыйКаталог + filename.Remove(0, root.Length);
                        список.Add(версия);
                    }
                }
            }
            string desctinationfile = "";
            if (String.IsNullOrEmpty(БазовыйКаталог))
            {
                УпаковатьБарсАрхив архиватор = new УпаковатьБарсАрхив();
                DirectoryInfo di = new DirectoryInfo(root);
                // The archive is written next to root and named after it. For example, root
                // C:\dist\app has parent C:\dist and name app, which gives C:\dist\app.bp2.
                desctinationfile = string.Format("{0}\\{1}.bp2", di.Parent.FullName, di.Name);
                // Compression uses the format constant from the archiver's Константы.Алгоритм.
                архиватор.Упаковать(desctinationfile, файлы, Zalnovel.Архиватор.Константы.Алгоритм.ФОРМАТСЖАТИЯ);
            }
            else
            {
                var архив = new PribeVia.БазовыеКлассы.РабочаяСхема.ИнформацияОбИсходниках();
                архив.Версия = System.Diagnostics.FileVersionInfo.GetVersionInfo(desctinationfile).FileVersion;
                архив.Путь = desctinationfile;
                архив.ПутьНаСервере = БазовыйКаталог + desctinationfile.Remove(0, root.Length);
                список.Add(архив);
            }
            // The install handler reads this path back with File.ReadAllBytes to fill the BLOB.
            return desctinationfile;
        }

        /// <summary>
        /// Centres the form, then runs the check, so the fields and buttons reflect the table
        /// before the user can act.
        /// </summary>
        private void DradeVel_Load(object sender, EventArgs e)
        {
            CenterToScreen();
            ПроверитьНаличиеЭталонногоДистрибутива();
        }

        /// <summary>
        /// ExecuteScalar on "select *" returns the first column of the first row, or null when
        /// there are no rows. A non-null result therefore means the row exists. A null result
        /// leaves the flag unchanged, which is why the delete handler sets it to true before
        /// calling this method.
        /// </summary>
        private void ПроверитьНаличиеЭталонногоДистрибутива()
        {
            using (OracleCommand комманда = соединение.CreateCommand())
            {
                try
                {
                    комманда.CommandText = "select * from BELVINIX.BELVINIX_EXTSTORE where RESOURCE_ID='ДистрибутивСтартера'";
                    if (комманда.ExecuteScalar() != null)
                    {
                        отсутствуетДистрибутив = false;
                    }
                }
                catch (Exception исключение) { отсутствуетДистрибутив = true; ФормаПоказаИсключительнойСитуации.Показать("", исключение); }
                finally
                {
                    // The finally block fills the controls in every outcome. After a query error
                    // the flag is forced to true, so the absent state is shown.
                    if (отсутствуетДистрибутив) //выполняем если эталонный дистрибутив отсутствует
                    {
                        // Shows placeholder text and disables the checkbox and the delete button,
                        // so neither can act on a missing row.
                        txtДатаДистрибутива.Text = "Нет данных";
                        txtРазмерФайла.Text = "Нет данных";
                        txtТекущаяВерсия.Text = "Нет данных";
                        НеИспользуется.Enabled = false;
                        кнопкаУдалитьДистрибутив.Enabled = false;
                    }
                    else //выполняем если эталонный дистрибутив присутствует
                    {
                        // Enables deletion because a row was found.
                        кнопкаУдалитьДистрибутив.Enabled = true;
                        using (OracleCommand комманда2 = соединение.CreateCommand())
                        {
                            try
                            {
                                комманда2.CommandText = "select * from BELVINIX.BELVINIX_EXTSTORE where RESOURCE_ID='ДистрибутивСтартера'";
                                // A second query reads the columns. If more than one row carried
                                // the key, the values from the last row read stay on screen.
                                OracleDataReader чтениедатаридера = комманда2.ExecuteReader();
                                while (чтениедатаридера.Read())
                                {
                                    txtДатаДистрибутива.Text = чтениедатаридера["RESOURCE_DATE"].ToString();
                                    txtТекущаяВерсия.Text = чтениедатаридера["FILE_VERSION"].ToString();
                                    // FILE_SIZE is shown as stored, already in kilobytes.
                                    txtРазмерФайла.Text = чтениедатаридера["FILE_SIZE"].ToString();
                                    НеИспользуется.Enabled = true;
                                    // The checkbox "Не используется" shows NOT_USED: a row with
                                    // NOT_USED = 1 loads checked, and NOT_USED = 0 loads
                                    // unchecked. The writes in НеИспользуется_Click follow the same
                                    // mapping, so changing one side means changing both.
                                    НеИспользуется.Checked = Convert.ToBoolean(чтениедатаридера["NOT_USED"]);
                                };
                                чтениедатаридера.Close();
                            }
                            catch (Exception исключение) { ФормаПоказаИсключительнойСитуации.Показать("", исключение); }
                        }
                    }
                }
            }
            // Repaints so the new texts and enabled states appear right away.
            Refresh();
        }

        private void НеИспользуется_CheckedChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Кнопка удаления эталонного дистрибутива
        /// </summary>
        private void кнопкаУдалитьДистрибутив_Click(object sender, EventArgs e)
        {
            // The confirmation quotes the version currently shown in the text box.
            if (XtraMessageBox.Show("Вы действительно хотите удалить существующий эталонный дистрибутив версии " + txtТекущаяВерсия.Text + "?", "Удаление эталонного дистрибутива", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                Refresh();
                try
                {
                    using (OracleCommand комманда = соединение.CreateCommand())
                    {
                        // Removes every row that carries the fixed key.
                        комманда.CommandText = "delete from BELVINIX.BELVINIX_EXTSTORE where RESOURCE_ID='ДистрибутивСтартера'";
                        комманда.ExecuteNonQuery();
                        // The flag must be set here because the check only ever clears it. Without
                        // this line, the form would keep offering UPDATE and keep the controls for
                        // a row that no longer exists.
                        отсутствуетДистрибутив = true;
                        // Rereads the table, which now puts the controls into the absent state.
                        ПроверитьНаличиеЭталонногоДистрибутива();
                        Refresh();
                    }
                }
                catch (Exception исключение) { throw new Exception(исключение.Message); }
                finally { this.Cursor = Cursors.Default; }
            }
        }

        /// <summary>
        /// The click has already flipped Checked when this handler runs. If the administrator
        /// answers No, it flips the box back, so the box only stays changed when the update is
        /// confirmed.
        /// </summary>
        private void НеИспользуется_Click(object sender, EventArgs e)
        {
            // The wait cursor spans the confirmation and the update. When the flag says the row is
            // absent, the checkbox is disabled and this branch writes nothing.
            this.Cursor = Cursors.WaitCursor;
            if (!отсутствуетДистрибутив)
            {
                // Yes writes the new state to the database. No takes the branch that reverts the
                // box.
                if (XtraMessageBox.Show("Вы действительно хотите изменить статус использования эталонного дистрибутива версии " + txtТекущаяВерсия.Text + "?", "Изменение статуса использования эталонного дистрибутива", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Refresh();
                    // Checked here is the new state after the click. Checked is written as
                    // NOT_USED = 1 and unchecked as 0, matching how the value is read back on
                    // load.
                    if (НеИспользуется.Checked) //выполняем если будет checked (true)
                    {
                        using (OracleCommand комманда = соединение.CreateCommand())
                        {
                            try
                            {
                                комманда.CommandText =
                                    "update BELVINIX.BELVINIX_EXTSTORE set NOT_USED=:NOT_USED where RESOURCE_ID='ДистрибутивСтартера'";
                                OracleParameter NOT_USED = new OracleParameter("NOT_USED", OracleDbType.Long, ParameterDirection.Input);
                                комманда.Parameters.Add(NOT_USED);
                                // A checked box is stored as 1.
                                NOT_USED.Value = 1;
                                комманда.ExecuteNonQuery();
                            }
                            catch (Exception исключение) { throw new Exception(исключение.Message); }
                        }
                    }
                    else // В обратном случае - выполняем
                    {
                        using (OracleCommand комманда = соединение.CreateCommand())
                        {
                            try
                            {
                                комманда.CommandText =
                                    "update BELVINIX.BELVINIX_EXTSTORE set NOT_USED=:NOT_USED where RESOURCE_ID='ДистрибутивСтартера'";
                                OracleParameter NOT_USED = new OracleParameter("NOT_USED", OracleDbType.Long,
                                                                               ParameterDirection.Input);
                                комманда.Parameters.Add(NOT_USED);
                                // An unchecked box is stored as 0.
                                NOT_USED.Value = 0;
                                комманда.ExecuteNonQuery();
                            }
                            catch (Exception исключение) { throw new Exception(исключение.Message); }
                        }
                    }
                }
                else
                {
                    // Reverting sets Checked in code. The CheckedChanged handler is empty, so this
                    // only moves the box back and sends nothing to the database.
                    if (НеИспользуется.Checked) //выполняем если сейчас checked нажата (true)
                    {
                        НеИспользуется.Checked = false;
                    }
                    else // выполняем если нажата сейчас НЕ checked (false)
                    {
                        НеИспользуется.Checked = true;
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit txtДатаДистрибутива;
        private DevExpress.XtraEditors.TextEdit txtРазмерФайла;
        private DevExpress.XtraEditors.TextEdit txtТекущаяВерсия;
        private DevExpress.XtraLayout.LayoutControlItem ТекущаяВерсия;
        private DevExpress.XtraLayout.LayoutControlItem ДатаДистрибутива;
        private DevExpress.XtraLayout.LayoutControlItem РазмерФайла;
        private DevExpress.XtraEditors.CheckEdit НеИспользуется;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.SimpleButton кнопкаУстановитьНовуюВерсию;
        private DevExpress.XtraEditors.SimpleButton кнопкаУдалитьДистрибутив;
        private DevExpress.XtraEditors.SimpleButton кнопкаЗакрыть;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        /// <summary>
        /// Disposes the designer container if one was created, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed-size dialog layout: three disabled text boxes with captions on the left,
        /// the "Не используется" checkbox, and a bottom row holding the install, delete and close
        /// buttons. It wires up the Load, button Click, and checkbox Click and CheckedChanged
        /// handlers. It makes the install button the AcceptButton, so Enter starts an install, and
        /// the close button the CancelButton. It also restricts the file dialog to БарсСтарт.exe.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.кнопкаУстановитьНовуюВерсию = new DevExpress.XtraEditors.SimpleButton();
            this.кнопкаУдалитьДистрибутив = new DevExpress.XtraEditors.SimpleButton();
            this.кнопкаЗакрыть = new DevExpress.XtraEditors.SimpleButton();
            this.НеИспользуется = new DevExpress.XtraEditors.CheckEdit();
            this.txtДатаДистрибутива = new DevExpress.XtraEditors.TextEdit();
            this.txtРазмерФайла = new DevExpress.XtraEditors.TextEdit();
            this.txtТекущаяВерсия = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ТекущаяВерсия = new DevExpress.XtraLayout.LayoutControlItem();
            this.ДатаДистрибутива = new DevExpress.XtraLayout.LayoutControlItem();
            this.РазмерФайла = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.НеИспользуется.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtДатаДистрибутива.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtРазмерФайла.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtТекущаяВерсия.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ТекущаяВерсия)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ДатаДистрибутива)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.РазмерФайла)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.кнопкаУстановитьНовуюВерсию);
            this.layoutControl1.Controls.Add(this.кнопкаУдалитьДистрибутив);
            this.layoutControl1.Controls.Add(this.кнопкаЗакрыть);
            this.layoutControl1.Controls.Add(this.НеИспользуется);
            this.layoutControl1.Controls.Add(this.txtДатаДистрибутива);
            this.layoutControl1.Controls.Add(this.txtРазмерФайла);
            this.layoutControl1.Controls.Add(this.txtТекущаяВерсия);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(525, 102);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // кнопкаУстановитьНовуюВерсию
            // 
            this.кнопкаУстановитьНовуюВерсию.Location = new System.Drawing.Point(8, 70);
            this.кнопкаУстановитьНовуюВерсию.Name = "кнопкаУстановитьНовуюВерсию";
            this.кнопкаУстановитьНовуюВерсию.Size = new System.Drawing.Size(151, 22);
            this.кнопкаУстановитьНовуюВерсию.StyleController = this.layoutControl1;
            this.кнопкаУстановитьНовуюВерсию.TabIndex = 10;
            this.кнопкаУстановитьНовуюВерсию.Text = "Установить новую версию";
            this.кнопкаУстановитьНовуюВерсию.Click += new System.EventHandler(this.кнопкаУстановитьНовуюВерсию_Click);
            // 
            // кнопкаУдалитьДистрибутив
            // 
            this.кнопкаУдалитьДистрибутив.Location = new System.Drawing.Point(170, 70);
            this.кнопкаУдалитьДистрибутив.Name = "кнопкаУдалитьДистрибутив";
            this.кнопкаУдалитьДистрибутив.Size = new System.Drawing.Size(126, 22);
            this.кнопкаУдалитьДистрибутив.StyleController = this.layoutControl1;
            this.кнопкаУдалитьДистрибутив.TabIndex = 9;
            this.кнопкаУдалитьДистрибутив.Text = "Удалить дистрибутив";
            this.кнопкаУдалитьДистрибутив.Click += new System.EventHandler(this.кнопкаУдалитьДистрибутив_Click);
            // 
            // кнопкаЗакрыть
            // 
            this.кнопкаЗакрыть.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.кнопкаЗакрыть.Location = new System.Drawing.Point(413, 70);
            this.кнопкаЗакрыть.Name = "кнопкаЗакрыть";
            this.кнопкаЗакрыть.Size = new System.Drawing.Size(105, 22);
            this.кнопкаЗакрыть.StyleController = this.layoutControl1;
            this.кнопкаЗакрыть.TabIndex = 8;
            this.кнопкаЗакрыть.Text = "Закрыть";
            this.кнопкаЗакрыть.Click += new System.EventHandler(this.кнопкаЗакрыть_Click);
            // 
            // НеИспользуется
            // 
            this.НеИспользуется.Location = new System.Drawing.Point(307, 39);
            this.НеИспользуется.Name = "НеИспользуется";
            this.НеИспользуется.Properties.Caption = "Не используется";
            this.НеИспользуется.Size = new System.Drawing.Size(211, 18);
            this.НеИспользуется.StyleController = this.layoutControl1;
            this.НеИспользуется.TabIndex = 7;
            this.НеИспользуется.CheckedChanged += new System.EventHandler(this.НеИспользуется_CheckedChanged);
            this.НеИспользуется.Click += new System.EventHandler(this.НеИспользуется_Click);
            // 
            // txtДатаДистрибутива
            // 
            this.txtДатаДистрибутива.Enabled = false;
            this.txtДатаДистрибутива.Location = new System.Drawing.Point(118, 39);
            this.txtДатаДистрибутива.Name = "txtДатаДистрибутива";
            this.txtДатаДистрибутива.Size = new System.Drawing.Size(178, 20);
            this.txtДатаДистрибутива.StyleController = this.layoutControl1;
            this.txtДатаДистрибутива.TabIndex = 6;
            // 
            // txtРазмерФайла
            // 
            this.txtРазмерФайла.Enabled = false;
            this.txtРазмерФайла.Location = new System.Drawing.Point(417, 8);
            this.txtРазмерФайла.Name = "txtРазмерФайла";
            this.txtРазмерФайла.Size = new System.Drawing.Size(101, 20);
            this.txtРазмерФайла.StyleController = this.layoutControl1;
            this.txtРазмерФайла.TabIndex = 5;
            // 
            // txtТекущаяВерсия
            // 
            this.txtТекущаяВерсия.Enabled = false;
            this.txtТекущаяВерсия.Location = new System.Drawing.Point(118, 8);
            this.txtТекущаяВерсия.Name = "txtТекущаяВерсия";
            this.txtТекущаяВерсия.Size = new System.Drawing.Size(178, 20);
            this.txtТекущаяВерсия.StyleController = this.layoutControl1;
            this.txtТекущаяВерсия.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ТекущаяВерсия,
            this.ДатаДистрибутива,
            this.РазмерФайла,
            this.layoutControlItem4,
            this.emptySpaceItem2,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(525, 102);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ТекущаяВерсия
            // 
            this.ТекущаяВерсия.Control = this.txtТекущаяВерсия;
            this.ТекущаяВерсия.CustomizationFormText = "Текущая версия:";
            this.ТекущаяВерсия.Location = new System.Drawing.Point(0, 0);
            this.ТекущаяВерсия.Name = "ТекущаяВерсия";
            this.ТекущаяВерсия.Size = new System.Drawing.Size(299, 31);
            this.ТекущаяВерсия.Text = "Текущая версия:";
            this.ТекущаяВерсия.TextLocation = DevExpress.Utils.Locations.Left;
            this.ТекущаяВерсия.TextSize = new System.Drawing.Size(105, 20);
            // 
            // ДатаДистрибутива
            // 
            this.ДатаДистрибутива.Control = this.txtДатаДистрибутива;
            this.ДатаДистрибутива.CustomizationFormText = "Дата дистрибутива:";
            this.ДатаДистрибутива.Location = new System.Drawing.Point(0, 31);
            this.ДатаДистрибутива.Name = "ДатаДистрибутива";
            this.ДатаДистрибутива.Size = new System.Drawing.Size(299, 31);
            this.ДатаДистрибутива.Text = "Дата дистрибутива:";
            this.ДатаДистрибутива.TextLocation = DevExpress.Utils.Locations.Left;
            this.ДатаДистрибутива.TextSize = new System.Drawing.Size(105, 20);
            // 
            // РазмерФайла
            // 
            this.РазмерФайла.Control = this.txtРазмерФайла;
            this.РазмерФайла.CustomizationFormText = "Размер файла:";
            this.РазмерФайла.Location = new System.Drawing.Point(299, 0);
            this.РазмерФайла.Name = "РазмерФайла";
            this.РазмерФайла.Size = new System.Drawing.Size(222, 31);
            this.РазмерФайла.Text = "Размер файла (КБ):";
            this.РазмерФайла.TextLocation = DevExpress.Utils.Locations.Left;
            this.РазмерФайла.TextSize = new System.Drawing.Size(105, 20);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.НеИспользуется;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(299, 31);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(222, 31);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(299, 62);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(106, 36);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.кнопкаЗакрыть;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(405, 62);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(116, 36);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.кнопкаУдалитьДистрибутив;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(162, 62);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(137, 36);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.кнопкаУстановитьНовуюВерсию;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 62);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(162, 36);
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "БарсСтарт.exe |БарсСтарт.exe";
            // 
            // DradeVel
            // 
            this.AcceptButton = this.кнопкаУстановитьНовуюВерсию;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.кнопкаЗакрыть;
            this.ClientSize = new System.Drawing.Size(525, 102);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DradeVel";
            this.Text = "Эталонный дистрибутив Стартера Орион";
            this.Load += new System.EventHandler(this.DradeVel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.НеИспользуется.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtДатаДистрибутива.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtРазмерФайла.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtТекущаяВерсия.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ТекущаяВерсия)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ДатаДистрибутива)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.РазмерФайла)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
