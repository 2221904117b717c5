// The host's part that XAF would play: opens a session, logs a user on, creates the objects and
// prints what came back.
using System;
using System.Linq;
using DevExpress.ExpressApp;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;
using DevExpress.Xpo;
using TradingWebApp.Module.BusinessObjects;

class Program
{
    static void Main()
    {
        var session = new Session();
        // The logged-on user and a Users record with the same name must both exist before the
        // first Contract is built, because Contract picks up that user's Sign when it is
        // constructed.
        SecuritySystem.CurrentUser = new PermissionPolicyUser(session) { UserName = "admin" };
        var users = new Users(session) { UserName = "admin", Sign = new byte[] { 0x89, 0x50, 0x4E, 0x47 } };

        // Both contracts share this type, so setting ContractTypes places each of them in
        // type.Contracts, and the output lists them from there.
        var type = new ContractType(session) { ContractTypeName = "خرید" };
        var first = new Contract(session)
        {
            Title = "خرید تجهیزات", ContractName = "قرارداد ۱", ContractNo = 1001,
            ContractDateRegistration = new DateTime(2026, 3, 21), ContractCost = 250000000,
            ContractConfirmation = true, ContractTypes = type
        };
        // No variable keeps this contract, so it is reached only through type.Contracts.
        new Contract(session)
        {
            Title = "پشتیبانی", ContractName = "قرارداد ۲", ContractNo = 1002,
            ContractDateRegistration = new DateTime(2026, 4, 5), ContractCost = 90000000, ContractTypes = type
        };
        // Setting Contracts puts the request into first.ChangeContract, which prints as "1 by
        // admin".
        var request = new ChangeContract(session) { RequestNo = 1, UserName = "admin", Contracts = first };
        // Adding to the collection also sets the attachment's Contracts reference to first, and
        // this line prints as "صفحه اول (3 bytes)".
        first.Attachments.Add(new Attachment(session) { Title = "صفحه اول", Picture = new byte[] { 1, 2, 3 } });
        request.Attachments.Add(new Attachment(session) { Title = "اصلاحیه", Picture = new byte[] { 4, 5 } });
        new AccountInfo(session);
        new ContractInfo(session);

        // Contracts come out in the order they joined the type, so 1001 prints before 1002. The ==
        // in the signed column compares array references, so it is True only when Sign1 is the
        // very array stored on users.
        foreach (Contract c in type.Contracts)
            Console.WriteLine($"contract {c.ContractNo}: {c.Title} / {c.ContractName}, {c.ContractDateRegistration:yyyy-MM-dd}, "
                + $"cost {c.ContractCost}, confirmed {c.ContractConfirmation}, signed {c.Sign1 == users.Sign}");
        Console.WriteLine($"type {type.ContractTypeName}: contracts {string.Join(", ", type.Contracts.Select(c => c.ContractNo))}");
        Console.WriteLine($"contract {first.ContractNo}: change requests {string.Join(", ", first.ChangeContract.Select(r => $"{r.RequestNo} by {r.UserName}"))}; "
            + $"attachments {string.Join(", ", first.Attachments.Select(a => $"{a.Title} ({a.Picture.Length} bytes)"))}");
        Console.WriteLine($"change request {request.RequestNo}: attachments {string.Join(", ", request.Attachments.Select(a => $"{a.Title} ({a.Picture.Length} bytes)"))}");
    }
}
