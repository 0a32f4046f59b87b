using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

// Общие сведения об этой сборке предоставляются следующим набором 
// атрибутов. Измените значения этих атрибутов, чтобы изменить соответствующие
// сведения об этой сборке.
[assembly: AssemblyTitle("Zalnovel.Локализация")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("Zalnovel.Локализация")]
[assembly: AssemblyCopyright("(с) Компания \"Пример\"")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Параметр ComVisible со значением FALSE делает типы в сборке невидимыми 
// для COM-компонентов.  Если необходим доступ к типу в этой сборке из 
// COM, задайте атрибуту ComVisible значение TRUE для этого типа.
[assembly: ComVisible(false)]

[assembly: NeutralResourcesLanguage("ru")]
