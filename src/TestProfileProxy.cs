/*
 * Connects one IApplicationTestProfile to the test information editor through three proxies, each
 * created on first use and cached. The name and description proxies read and write the profile
 * directly through private getter and setter delegates. The categories proxy edits the profile's
 * own category set in place. The constructor registers that set, each category in it and the
 * catalog's category set with AddAutoRef. SetCategoryValues keeps the per-category registrations
 * in step with the set's contents.
 */
using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using IPrimitiveComparer = Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface.IComparer;

namespace Agilent.B1500.Test.Creation.ApplicationTest {
	public class TestProfileProxy : ParamProxy {
		///////////////////////////////////////////////////////////////////////
		//
		//	TestProfileEditPane が使用する IStringProxy を実装する。
		//

		public IStringProxy NameProxy {
			get {
				// The last delegate, EnumName, supplies the fixed nameC list; the two null
				// arguments fill positions this proxy does not use.
				if(nameProxy == null)
					nameProxy = new StringProxy(SetNameValue, GetNameValue, null, null, EnumName);
				
				return nameProxy;
			}
		}

		string GetNameValue() {
			return profileIO.Name;
		}

		/// <summary>
		/// A null value leaves the name unchanged, while SetDescriptionValue turns null into an
		/// empty string.
		/// </summary>
		void SetNameValue(string value) {
			if(value != null)
				profileIO.Name = (value != null ? value : string.Empty);
		}

		string[] EnumName() {
			return nameC;
		}


		///////////////////////////////////////////////////////////////////////
		//
		//	TestProfileEditPane が使用する IDescriptorSetProxy を実装する。
		//

		public IDescriptorSetProxy CategoriesProxy {
			get {
				if(categoryProxy == null)
					categoryProxy = new DescriptorSetProxy(SetCategoryValues, GetCategoryValues, EnumCategories);

				return categoryProxy;
			}
		}

		DataModels.IDescriptorSet GetCategoryValues() {
			return categories;
		}

		/// <summary>
		/// Order matters: items are removed from the last index down so earlier indices stay valid,
		/// and the old snapshot is unregistered before the field is overwritten with the new one.
		/// Only each incoming descriptor's Name is copied, paired with an empty string. A null
		/// value throws at value.Count after the old items are already gone.
		/// </summary>
		void SetCategoryValues(DataModels.IDescriptorSet value) {
			// 現在保持している要素をすべて削除する。
			for(int i=categories.Count-1; i>=0; i--)
				categories.Remove(categories[i]);

			RemoveAutoRefs(elementsOfCategories);

			for(int i=0; i<value.Count; i++)
				categories.Add(value[i].Name, string.Empty); 

			// 新しい要素のひとつひとつに対して自動解放通知を送る。
			AddAutoRefs(elementsOfCategories = categories.ToArray());
		}

		/// <summary>
		/// The union makes categories already on the profile selectable even when the catalog lacks
		/// them.
		/// </summary>
		DataModels.IDescriptorSet EnumCategories() {
			return existingCategories.CreateUnion(categories);
		}


		///////////////////////////////////////////////////////////////////////
		//
		//	TestProfileEditPane が使用する IStringProxy を実装する。
		//
		public IStringProxy DescriptionProxy {
			get {
				if(descriptionProxy == null)
					descriptionProxy = new StringProxy(SetDescriptionValue, GetDescriptionValue, null, null, null);

				return descriptionProxy;
			}
		}

		string GetDescriptionValue() {
			return profileIO.Description;
		}

		void SetDescriptionValue(string value) {
			profileIO.Description = (value != null ? value : string.Empty);
		}


		// IParamProxy を作成するメソッド。
		public TestProfileProxy(IApplicationTestProfile argProfile, IApplicationTestCatalog argCatalog)
		:base(new object[]{argProfile}) {
			profileIO = argProfile;

			// テストのカテゴリを初期化する。
			AddAutoRef(categories = profileIO.Categories);
			// The snapshot is kept so a later SetCategoryValues can unregister exactly these
			// elements, even after the set itself has been emptied.
			elementsOfCategories = categories.ToArray();
			for(int i=0; i<elementsOfCategories.Length; i++)
				AddAutoRef(elementsOfCategories[i]);

			// The catalog set is registered but never replaced, so its registration lasts as long
			// as this proxy.
			AddAutoRef(existingCategories = argCatalog.Categories);

			// 各 IStringEditProxy を初期化する
			nameProxy			= null;
			categoryProxy		= null;
			descriptionProxy    = null;
		}

		void AddAutoRefs(object[] targets) {
			for(int i=0; i<targets.Length; i++)
				AddAutoRef(targets[i]);
		}

		void RemoveAutoRefs(object[] targets) {
			for(int i=0; i<targets.Length; i++)
				RemoveAutoRef(targets[i]);
		}


		IApplicationTestProfile	 profileIO;
		
		IApplicationTestCategorySet   	 categories;
		/// <summary>
		/// Always mirrors the elements that are currently registered from categories, so it must be
		/// refreshed whenever categories changes.
		/// </summary>
		IApplicationTestCategory[] elementsOfCategories;
		IApplicationTestCategorySet	 existingCategories;

		static readonly string[] nameC = {"Def.1", "Def.2", "Def.3", "Def.4"};

		StringProxy nameProxy;
		DescriptorSetProxy categoryProxy;
		StringProxy descriptionProxy;
	}
}
