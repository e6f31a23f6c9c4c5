[System.Diagnostics.DebuggerNonUserCode]
[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
internal sealed class Resources2 {
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal Resources2() {
    }
    
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if ((resourceMan == null)) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(-1082062267), typeof(Resources2).Assembly);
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
 
    internal static global::System.Drawing.Bitmap ResourceBitmap01() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062236), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
          
    internal static global::System.Drawing.Bitmap ResourceBitmap02() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062222), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
        
    internal static global::System.Drawing.Bitmap ResourceBitmap03() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062210), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
        
    internal static global::System.Drawing.Bitmap ResourceBitmap04() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062326), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
 
    internal static global::System.Drawing.Bitmap ResourceBitmap05() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062314), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap06() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062308), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
         
    internal static global::System.Drawing.Bitmap ResourceBitmap07() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062294), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }      
        
    internal static global::System.Drawing.Bitmap ResourceBitmap08() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082062282), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap ResourceBitmap09() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061374), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap10() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061362), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap11() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061350), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap12() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061338), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap ResourceBitmap13() {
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
    
    internal static global::System.Drawing.Bitmap ResourceBitmap20() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061442), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap21() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061554), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap22() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061534), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap ResourceBitmap23() {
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
   
    internal static global::System.Drawing.Bitmap ResourceBitmap36() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060851), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
       
    internal static global::System.Drawing.Bitmap ResourceBitmap37() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060821), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap ResourceBitmap38() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060809), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap ResourceBitmap39() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082060923), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap40() {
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
     
    internal static global::System.Drawing.Bitmap ResourceBitmap48() {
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
  
    internal static global::System.Drawing.Bitmap ResourceBitmap54() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061155), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap55() {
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
   
    internal static global::System.Drawing.Bitmap ResourceBitmap62() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082061258), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap ResourceBitmap63() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064443), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap ResourceBitmap64() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064423), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
       
    internal static global::System.Drawing.Bitmap ResourceBitmap65() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064404), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap66() {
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
  
    internal static global::System.Drawing.Bitmap ResourceBitmap69() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064560), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap70() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064535), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap71() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064640), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap ResourceBitmap72() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064609), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap73() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064581), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
      
    internal static global::System.Drawing.Bitmap ResourceBitmap74() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064682), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap75() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064676), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap76() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064663), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap77() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064649), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap ResourceBitmap78() {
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
  
    internal static global::System.Drawing.Bitmap ResourceBitmap84() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064859), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap85() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064840), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
  
    internal static global::System.Drawing.Bitmap ResourceBitmap86() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082063920), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap87() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082063892), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
    
    internal static global::System.Drawing.Bitmap ResourceBitmap88() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082063999), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap89() {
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
  
    internal static global::System.Drawing.Bitmap ResourceBitmap93() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064026), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
     
    internal static global::System.Drawing.Bitmap ResourceBitmap94() {
        object obj = GetResourceManager().GetObject(StringTable.Get(-1082064005), resourceCulture);
        return ((global::System.Drawing.Bitmap)(obj));
    }
   
    internal static global::System.Drawing.Bitmap ResourceBitmap95() {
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
