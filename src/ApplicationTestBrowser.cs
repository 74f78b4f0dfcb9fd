/*
 * Drives a two-list test browser. The catalog's categories fill a checked list, and the catalog's
 * categorized tests fill an icon list. Checking a category writes Enabled back to it, raises
 * CategoryListChanged and rebuilds the test list; activating a test raises TestSelected with its
 * descriptor. Test items are cached in createdPairs and are rebuilt in full only when the
 * catalog's ChangeTime has moved past the recorded one. The three events start with empty
 * handlers, so raising them needs no null check.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest {
  using System;
  using System.Windows.Forms;

  using Agilent.B1500.GuiModels;
  using Agilent.B1500.InterOpModels;
  
  using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;


  // ApplicationTestBrowser.cs
  /// <summary>
  /// アプリケーションテストを管理し、ブラウザの形で呈示する機能を提供します。
  /// </summary>
  public class ApplicationTestBrowser : MultiAutoRefHolder, IMessaging {
    /// <summary>
    /// テストカテゴリリストが変更されたことを通知します。
    /// </summary>
    public event EventHandler CategoryListChanged;

    /// <summary>
    /// テストリストが変更されたことを通知します。
    /// </summary>
    public event EventHandler TestListChanged;

    /// <summary>
    /// テストエディタが起動されたことを通知します。
    /// </summary>
    public event ApplicationTestOperationEventHandler TestSelected;

    IApplicationTestCatalog catalog;
    /// <summary>
    /// Array from the last ListCategories, in the same order as the items given to the category
    /// selector.
    /// </summary>
    IApplicationTestCategory[] categories;
    /// <summary>
    /// Array from the last Categorize; testSelector_ItemActivate searches it for the activated
    /// item.
    /// </summary>
    IApplicationTestDescriptor[] categorized;
    /// <summary>
    /// ChangeTime recorded at the last full rebuild. It starts at the construction-time value, so
    /// the first Categorize takes the incremental path, and every pair is built there through a
    /// Find miss.
    /// </summary>
    DateTime lastCatalogChangeTime;
    IItemSelectorUI categorySelector;
    IItemSelectorUI testSelector;

    /// <summary>
    /// Descriptor/icon pairs kept across Categorize calls, so a listed test's bitmap is created
    /// only once until the next full rebuild.
    /// </summary>
    DescriptorIconPairCollection createdPairs;


    /// <summary>
    /// ApplicationTestBrowserクラスのインスタンスを作成します。
    /// </summary>
    public ApplicationTestBrowser ( IApplicationTestCatalog catalog, IItemSelectorUI categorySelector, IItemSelectorUI testSelector ) : base ( catalog ) {
      if ( catalog == null || categorySelector == null || testSelector == null ) throw new ArgumentNullException();

      // Empty handlers let the On methods invoke the events directly.
      this.CategoryListChanged = new EventHandler( Fallback );
      this.TestListChanged = new EventHandler ( Fallback );
      this.TestSelected = new ApplicationTestOperationEventHandler ( Fallback );

      this.catalog = catalog;
      this.categories = new IApplicationTestCategory[0];
      this.categorized = new IApplicationTestDescriptor[0];
      this.lastCatalogChangeTime = catalog.ChangeTime;
      this.categorySelector = categorySelector;
      this.testSelector = testSelector;

      this.createdPairs = new DescriptorIconPairCollection();

      // Initial fill. The selector handlers are attached only afterwards, so this fill cannot run
      // categorySelector_SelectionChanged.
      this.ListCategories();
      this.Categorize();

      this.categorySelector.SelectionChanged += new ItemSelectorEventHandler ( categorySelector_SelectionChanged );
      this.testSelector.ItemActivate += new ItemSelectorEventHandler ( testSelector_ItemActivate );
    }


    /// <summary>
    /// メッセージングコントローラをセットします。
    /// </summary>
    public void SetMessenger ( IMessenger argMessenger ) {
      this.categorySelector.SetMessenger ( argMessenger );
      this.testSelector.SetMessenger ( argMessenger );
    }

    /// <summary>
    /// テストカテゴリ選択部分を取得します。
    /// </summary>
    public IItemSelectorUI CategorySelector {
      get { return this.categorySelector; }
    }

    /// <summary>
    /// テスト選択部分を取得します。
    /// </summary>
    public IItemSelectorUI TestSelector {
      get { return this.testSelector; }
    }


    /// <summary>
    /// テストカテゴリリストを更新します。
    /// </summary>
    public void UpdateCategoryList () {
      // From a thread other than the category control's, the update is marshalled with Invoke,
      // which blocks until it finishes.
      if ( this.categorySelector.Control.InvokeRequired ) {
        this.categorySelector.Control.Invoke ( new MethodInvoker ( UpdateCategoryListUI ) );
      }
      else {
        this.UpdateCategoryListUI();
      }
    }


    private void OnCategoryListChanged( EventArgs e ) {
      this.CategoryListChanged ( this, e );
    }

    private void OnTestSelected( ApplicationTestOperationEventArgs e ) {
      this.TestSelected ( this, e );
    }

    private void OnTestListChanged( EventArgs e ) {
      this.TestListChanged ( this, e );
    }

    private void UpdateCategoryListUI() {
      // Detached while the category items are renewed, so any SelectionChanged raised by that
      // renewal is not handled here. The finally block reattaches it even if ListCategories
      // throws.
      this.categorySelector.SelectionChanged -= new ItemSelectorEventHandler ( categorySelector_SelectionChanged );
      try {
        this.ListCategories();
      }
      finally {
        this.categorySelector.SelectionChanged += new ItemSelectorEventHandler ( categorySelector_SelectionChanged );
      }
      // Tests are re-listed once, after reattaching, and then both change events are raised.
      this.Categorize();

      this.OnCategoryListChanged ( EventArgs.Empty );
      this.OnTestListChanged ( EventArgs.Empty );
    }

    /// <summary>
    /// テストカテゴリのリスティング
    /// </summary>
    private void ListCategories() {
      // The assignment's value, the new array, is what RenewAutoRefs receives.
      this.RenewAutoRefs ( this.categories = this.catalog.Categories.ToArray() );

      int nCategories = this.categories.Length;
      // Requires the category selector to be a CheckedListBoxItemSelector; any other
      // IItemSelectorUI throws InvalidCastException.
      CheckedListBoxItemSelector selector = (CheckedListBoxItemSelector)this.categorySelector;
      CheckedListBoxItem[] categoryItems = new CheckedListBoxItem[nCategories];

      for ( int i = 0; i < nCategories; i++ ) {
        categoryItems[i] = new CheckedListBoxItem ( this.categories[i] );
        // Each item's check mark mirrors the category's Enabled flag.
        categoryItems[i].Checked = this.categories[i].Enabled;
      }

      selector.RenewItems ( categoryItems );
    }

    private void Categorize() {
      this.RenewAutoRefs ( this.categorized = this.catalog.Categorize() );

      int nTests = this.categorized.Length;
      // Requires the test selector to be an IconifiedListViewItemSelector.
      IconifiedListViewItemSelector selector = (IconifiedListViewItemSelector)this.testSelector;
      DescriptorIconPair[] testItems = new DescriptorIconPair[nTests];
      DateTime changeTime = this.catalog.ChangeTime;

      // A full rebuild happens only when the catalog time is later than the recorded one. For
      // example, recorded T1 and catalog T2 > T1 clears the cache, records T2 and recreates every
      // pair. An equal time takes the incremental branch.
      if ( this.lastCatalogChangeTime < changeTime ) {
        // 完全再リストアップ
        this.lastCatalogChangeTime = changeTime;
        this.createdPairs.Clear();

        for ( int i = 0; i < nTests; i++ ) {
          // An empty Password passes false as the third argument, and anything else passes true. A
          // null Password is not equal to string.Empty, so it also gives true.
          if ( this.categorized[i].Profile.Password == string.Empty ) {
            //テストパスワードが空文字だったら
            testItems[i] = this.createdPairs.Add ( this.categorized[i], this.categorized[i].Profile.IconBearer.CreateBitmap(), false, this.categorized[i].Profile.ReadOnly );
          }
          else {
            //それ以外の場合
            testItems[i] = this.createdPairs.Add ( this.categorized[i], this.categorized[i].Profile.IconBearer.CreateBitmap(), true, this.categorized[i].Profile.ReadOnly );
          }
        }
      }
      else {
        // 増減分の処理
        for ( int i = 0; i < nTests; i++ ) {
          // A cached pair is reused when Find returns one, and only a miss creates a bitmap. Pairs
          // for tests no longer listed stay in createdPairs until the next full rebuild.
          if ( ( testItems[i] = this.createdPairs.Find ( this.categorized[i] ) ) == null ) {
            if ( this.categorized[i].Profile.Password == string.Empty ) {
              //テストパスワードが空文字だったら
              testItems[i] = this.createdPairs.Add ( this.categorized[i], this.categorized[i].Profile.IconBearer.CreateBitmap(), false, this.categorized[i].Profile.ReadOnly );
            }
            else {
              //それ以外の場合
              testItems[i] = this.createdPairs.Add ( this.categorized[i], this.categorized[i].Profile.IconBearer.CreateBitmap(), true, this.categorized[i].Profile.ReadOnly );
            }
          }
        }
      }

      selector.RenewItems ( testItems );
    }


    /// <summary>
    /// Every category equal to the item takes the new check state. With no match, nothing changes,
    /// but both steps below still run.
    /// </summary>
    private void categorySelector_SelectionChanged ( object sender, ItemSelectorEventArgs e ) {
      for ( int i = 0; i < this.categories.Length; i++ ) {
        if ( this.categories[i].Equals ( e.Item ) ) {
          this.categories[i].Enabled = e.Selected;
        }
      }

      // CategoryListChanged is raised before the tests are re-listed; TestListChanged is not
      // raised on this path.
      this.OnCategoryListChanged ( EventArgs.Empty );
      this.Categorize();
    }

    private void testSelector_ItemActivate ( object sender, ItemSelectorEventArgs e ) {
      // TestSelected is raised once for each equal entry, so duplicates raise it repeatedly, and
      // no match raises nothing.
      for ( int i = 0; i < this.categorized.Length; i++ ) {
        if ( this.categorized[i].Equals ( e.Item ) ) {
          this.OnTestSelected ( new ApplicationTestOperationEventArgs ( this.categorized[i] ) );
        }
      }
    }

    /// <summary>
    /// No-op targets for the initial event delegates.
    /// </summary>
    private static void Fallback ( object sender, EventArgs e ) {}
    private static void Fallback ( object sender, ApplicationTestOperationEventArgs e ) {}
  }
}
