[System.Diagnostics.DebuggerNonUserCode]
[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
internal sealed class MediaResources {
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal MediaResources() {
    }
    
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if ((resourceMan == null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(-1082062267), typeof(MediaResources).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    
    internal static global::System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }
    
    internal static void SetCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
 
    internal static global::System.Drawing.Bitmap HomePageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062236), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
          
    internal static global::System.Drawing.Bitmap CleanerPageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062222), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
        
    internal static global::System.Drawing.Bitmap ScanPageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062210), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
        
    internal static global::System.Drawing.Bitmap AfterFixPageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062326), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
 
    internal static global::System.Drawing.Bitmap DeepCleanerPageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062314), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap DuplicatesPageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062308), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
         
    internal static global::System.Drawing.Bitmap StartupPageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062294), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }      
        
    internal static global::System.Drawing.Bitmap RestorePageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062282), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap RegistrySettingsPageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061374), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap FileSettingsPageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061362), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap IgnoreListPageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061350), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap GeneralSettingsPageBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061338), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap ExpiryNoticeBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061326), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
       
    internal static global::System.Drawing.Bitmap ResourceBitmap14() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061435), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap15() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061414), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap16() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061394), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap17() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061502), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap18() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061483), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap ResourceBitmap19() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061461), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap IssueTypeIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061442), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap RepairLinkIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061554), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap SectionHoverIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061534), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap SectionIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061517), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap ResourceBitmap24() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061631), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap ResourceBitmap25() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061610), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap26() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061599), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap27() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061584), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap ResourceBitmap28() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061572), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap29() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061665), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap30() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061634), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap ResourceBitmap31() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061745), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap ResourceBitmap32() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061719), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap33() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061824), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap34() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061805), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap35() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061777), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ExpiryNoticeIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060851), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
       
    internal static global::System.Drawing.Bitmap ResourceBitmap37() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060821), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap DialogButtonHoverImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060809), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap DialogButtonImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060923), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap DialogButtonPressedImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060904), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap41() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060882), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap42() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060865), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
       
    internal static global::System.Drawing.Bitmap ResourceBitmap43() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060979), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap44() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060958), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap45() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060937), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap ResourceBitmap46() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061047), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap47() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061022), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap HelpMenuIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061015), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Icon ResourceIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061004), resourceCulture);
        return ((global::System.Drawing.Icon)(obj));
    }
     
    internal static global::System.Drawing.Bitmap ResourceBitmap49() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061117), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap50() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061104), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap51() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061088), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap52() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061068), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
        
    internal static global::System.Drawing.Bitmap ResourceBitmap53() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061175), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap LastScanIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061155), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ErrorHintBulletImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061139), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap ResourceBitmap56() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061124), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
       
    internal static global::System.Drawing.Bitmap ResourceBitmap57() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061225), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap ResourceBitmap58() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061206), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap59() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061191), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap60() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061300), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap61() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061277), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap CancelButtonHoverImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061258), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap CancelButtonImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064443), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap CancelButtonPressedImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064423), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
       
    internal static global::System.Drawing.Bitmap PhoneIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064404), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ActivationDialogBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064510), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap ResourceBitmap67() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064496), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap ResourceBitmap68() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064473), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.IO.UnmanagedMemoryStream ResourceStream() {
        global::System.IO.UnmanagedMemoryStream obj = GetResourceManager().GetStream(StringTable.Get(-1082064454), resourceCulture);
        return obj;
    }
  
    internal static global::System.Drawing.Bitmap ProgramEntriesCategoryIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064560), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap SharedDllsCategoryIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064535), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap RegistryKeysCategoryIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064640), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap FileExtensionsCategoryIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064609), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap CleanerWarningIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064581), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap ProtectionSwitchOnImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064682), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ProtectionSwitchOnDisabledImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064676), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ProtectionSwitchOffImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064663), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ProtectionSwitchOffDisabledImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064649), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap RenewalDialogBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064768), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap79() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064733), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap80() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064830), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap81() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064796), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap82() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064886), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap83() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064872), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap CheckBoxCheckedImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064859), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap RestorePointComputerIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064840), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap CheckBoxCheckedDisabledImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082063920), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResultsCheckBoxUncheckedImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082063892), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap RestorePointUserIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082063999), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap CheckBoxUncheckedImage() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082063969), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap90() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082063943), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap91() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064054), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
 
    internal static global::System.Drawing.Bitmap ResourceBitmap92() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064037), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap DialogBackground() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064026), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap ResourceBitmap94() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064005), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ErrorCountIcon() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064111), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap96() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064092), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap ResourceBitmap97() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064070), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
}
