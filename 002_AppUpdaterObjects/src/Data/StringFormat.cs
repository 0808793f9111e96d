/*
 * Names five string formats; members take the values zero to four in declared order.
 */
namespace AppUpdaterObjects.Data {
    public enum StringFormat {
        
        Txt,
        
        Rtf,
        
        Html,
        
        XML,
        
        Native,
    }
}
