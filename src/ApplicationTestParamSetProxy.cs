/*
 * Exposes the image path of an application test parameter set to the GUI, both as a string
 * property and through a lazily built StringProxy. Reading returns the path held by the set's
 * DiagramLoader. Writing a non-empty path loads it into that loader and assigns the loader back,
 * while null or an empty string replaces it with a new RasterImageLoader.
 */
using Agilent.B1500.GuiModels;
using Agilent.B1500.GuiModels.Composition;
using Agilent.B1500.InterOpModels;

using IParameterDefinition				= Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IParameterDefinition;
using IParameterDefinitionSet			= Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface.IParameterDefinitionSet;

namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    /// <summary>
    /// Parameter Set Proxy Class for Application Test
    /// </summary>
    public class ApplicationTestParamSetProxy : SingleAutoRefHolder
	{
        #region implement
        /// <summary>
        /// The same object is also passed to the base holder.
        /// </summary>
        IParameterDefinitionSet serviceParams;
        #endregion
        public ApplicationTestParamSetProxy(IParameterDefinitionSet argServiceParams)
            : base(argServiceParams)
        {
            serviceParams = argServiceParams;
        }
        #region proxies
        protected StringProxy bgfilenameProxy;
        #endregion
        #region BackGround
        #region BGFileName
        //--------------------------------------------------------------
        /// <summary>
        /// Gets/Sets a path of diagram image file.
        /// </summary>
		public string BGFilename
		{
			get { return serviceParams.DiagramLoader.Path; }
			set
			{
                // 空白文字列の画像ファイルを指定することは出来ない
                if (value != null && value != string.Empty)
                {
			        // The loader is loaded and then assigned back, so the set's setter sees the
			        // change.
			        RasterImageLoader loader = serviceParams.DiagramLoader;
			        loader.Load(value);
			        serviceParams.DiagramLoader = loader;
                }
			    else
			    {
                    // 空白画像で初期化（イメージクリア）
			        serviceParams.DiagramLoader = new RasterImageLoader();
			    }
			}
        }
		public IStringProxy BGFilenameProxy
		{
			get
			{
				if (bgfilenameProxy == null)
				{
					// Only the value delegates are supplied; the path has no script or candidate
					// list.
					bgfilenameProxy = new StringProxy(
						new StringProxy.SetValueMethod(SetBGFilenameValue),
						new StringProxy.GetValueMethod(GetBGFilenameValue), 
						null, null, null);
				}
				return bgfilenameProxy;
			}
		}
		protected string GetBGFilenameValue()
		{
			return BGFilename;
		}
		protected void SetBGFilenameValue(string value)
		{
			BGFilename = value;
		}
        #endregion
        #endregion
	}
}
