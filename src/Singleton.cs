/// <summary>
/// Creates one T with new() on first access to instance and returns that same object afterwards;
/// the private constructor blocks instances of Singleton itself.
/// </summary>
public class Singleton<T>   
       where T : class, new()  
 {  
     private static T obj;  
       
     private Singleton() {}  
   
     public static T instance  
     {  
         get  
         {  
             if (obj == null)  
             {  
                 obj = new T();  
             }  
               
             return obj;  
         }  
     }  
 }
