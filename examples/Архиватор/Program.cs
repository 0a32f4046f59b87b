/*
 * Round-trips a folder through the .bp2 archive classes: it packs every file with a described
 * archive, reopens it to print the description and per-file sizes, unpacks it with one dot per
 * file, and prints a checksum of the archive file.
 */
using System;
using System.IO;
using MineVo;
using Zalnovel.Архиватор;

// Пример: упаковать папку в архив .bp2, прочитать его описание и распаковать.
// Запуск: mono ПримерАрхиватора.exe <папка> <архив.bp2> <куда распаковать>
class Program
{
    static void Main(string[] args)
    {
        var архив = new БарсАрхив();
        архив.АтрибутыАрхива.УстановитьПараметр("Описание", "Пример архива");
        foreach (string файл in Directory.GetFiles(args[0], "*", SearchOption.AllDirectories))
            архив.ДобавитьФайл(файл.Substring(args[0].TrimEnd('/').Length + 1), файл);
        new УпаковатьБарсАрхив().Упаковать(args[1], архив);

        var распаковщик = new РаспаковатьБарсАрхив(args[1]);
        Console.WriteLine("Описание: " + распаковщик.Архив.АтрибутыАрхива.ПолучитьПараметр("Описание"));
        распаковщик.ПолучитьСписокФайлов();
        foreach (ОписаниеФайла файл in распаковщик.Архив.Файлы.Values)
            Console.WriteLine("{0}: {1} -> {2} байт", файл.ИмяФайла, файл.РазмерФайла, файл.РазмерСжатогоФайла);
        распаковщик.ПриРазархивацииСледующегоФайла += () => Console.Write(".");
        распаковщик.РаспаковатьВсеФайлы(args[2]);
        Console.WriteLine();
        Console.WriteLine("Контрольная сумма архива: " + BelvinixArchiveUtils.GetFileCrc(args[1]));
    }
}
