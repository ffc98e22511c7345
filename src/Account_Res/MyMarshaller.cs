namespace Account_Res
{
    // The senders write through this name; it is the global marshaller.
    class MyMarshaller : global::MyMarshaller { }
}
