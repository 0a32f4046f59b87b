/*
 * Runs update prerequisite checks through pluggable checkers: the constructor loads each listed
 * assembly from the client folder and instantiates its checker types, then
 * ПроверитьВозможностьУстановки asks them about every condition. Deriving from MarshalByRefObject
 * lets a caller create the object in another AppDomain and call it through a proxy, so the checker
 * assemblies stay in that domain. Results come back one per condition, mandatory conditions first
 * and then recommended ones, which is the order callers use to pair results with conditions.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.IO;

using BelvinixDeployment.Domain;
using BelvinixDeployment.Prerequisites;

namespace PribeVia.Ограничения
{
	internal class ПроверкаОграниченийОбновления : MarshalByRefObject
	{
		private IEnumerable<IPrerequisiteChecker> обработчики;
		public const string ИмяФайлаОписанияОбновления = "setup.xml";
		private string путьККлиенту;
		private InstallationDescription информация;

		public ПроверкаОграниченийОбновления(IEnumerable<string> сборкиОбработчиков,
			string путьККлиенту, InstallationDescription информация)
		{
			this.путьККлиенту = путьККлиенту;
			this.информация = информация;

			// Checkers are loaded once here, before any check, since ПроверитьТребование only
			// walks this list; their order is the assembly order, then the order GetTypes returns.
			обработчики = ПолучитьСписокОбработчиковТребований(сборкиОбработчиков);
		}

		public IEnumerable<PrerequisiteCheckResult> ПроверитьВозможностьУстановки(
			LimitationList обязательныеТребования, PrerequisiteList рекомендуемыеТребования)
		{
			List<PrerequisiteCheckResult> результат = new List<PrerequisiteCheckResult>();
			
			foreach (PrerequisiteCondition условие in обязательныеТребования)
			{
				результат.Add(ПроверитьОбязательноеТребование(условие));
			}
			foreach (PrerequisiteCondition условие in рекомендуемыеТребования)
			{
				результат.Add(ПроверитьРекомендуемоеТребование(условие));
			}

			return результат;
		}

		private PrerequisiteCheckResult ПроверитьОбязательноеТребование(PrerequisiteCondition условие)
		{
			return ПроверитьТребование(условие, true);
		}

		private PrerequisiteCheckResult ПроверитьРекомендуемоеТребование(PrerequisiteCondition условие)
		{
			return ПроверитьТребование(условие, false);
		}

		private PrerequisiteCheckResult ПроверитьТребование(PrerequisiteCondition условие, bool обязательное)
		{
			PrerequisiteCheckResult результат = null;
			// The first checker that returns a non-null result owns the condition, and later
			// checkers are not asked. If none answers, the whole check fails with an exception
			// instead of leaving out an entry, so results stay aligned with conditions.
			foreach (IPrerequisiteChecker обработчик in обработчики)
			{
				результат = обработчик.Check(условие, информация);
				if (результат != null)
				{
					return результат;
				}
			}

			throw new InvalidOperationException(
				string.Format("Не найден обработчик для проверки условия '{0}'", условие.Prerequisite));
		}

		private IEnumerable<IPrerequisiteChecker> ПолучитьСписокОбработчиковТребований(IEnumerable<string> сборки)
		{
			List<IPrerequisiteChecker> результат = new List<IPrerequisiteChecker>();

			foreach (string путьКСборке in сборки)
			{
				// Relative assembly paths resolve against the client folder; Path.Combine returns
				// an absolute path unchanged.
				Assembly сборка = Assembly.LoadFrom(Path.Combine(путьККлиенту, путьКСборке));
				foreach (Type тип in сборка.GetTypes())
				{
					// Every assignable class that is not abstract is instantiated; it needs a public
					// parameterless constructor, or CreateInstance throws.
					if (typeof(IPrerequisiteChecker).IsAssignableFrom(тип) && !тип.IsAbstract)
					{
						результат.Add((IPrerequisiteChecker)Activator.CreateInstance(тип));
					}
				}
			}

			return результат;
		}
	}
}
