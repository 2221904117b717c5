/*
 * Tests that the business objects work against an in-memory session with a logged-on user named
 * "ali". The tests cover copying the signature, keeping the field values, and keeping both ends of
 * each association in step, including moving a contract between types. They also check that an
 * attachment can belong to a contract and a change request at the same time.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.Persistent.BaseImpl.PermissionPolicy;
using DevExpress.Xpo;
using TradingWebApp.Module.BusinessObjects;
using Xunit;

// Every test logs a user on through the static SecuritySystem.CurrentUser.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BusinessObjectsTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own session, and objects
    /// created in one test are never found by another.
    /// </summary>
    readonly Session session = new Session();

    public BusinessObjectsTests()
    {
        SecuritySystem.CurrentUser = new PermissionPolicyUser(session) { UserName = "ali" };
    }

    [Fact]
    public void RecordingAContractCopiesTheUsersSignatureAndKeepsItsFields()
    {
        byte[] sign = { 1, 2, 3 };
        // The "reza" record is created first, so taking the first Users record would pick the
        // wrong signature; the contract must match the record by the logged-on name.
        new Users(session) { UserName = "reza", Sign = new byte[] { 9 } };
        new Users(session) { UserName = "ali", Sign = sign };
        var date = new DateTime(2026, 3, 21);
        var contract = new Contract(session)
        {
            Title = "t", ContractName = "n", ContractNo = 7, ContractDateRegistration = date,
            ContractCost = 1000, ContractConfirmation = true
        };
        // Same, not Equal, shows that the contract holds the user's own array rather than a copy
        // of it.
        Assert.Same(sign, contract.Sign1);
        Assert.Equal(("t", "n", 7, date, 1000, true), (contract.Title, contract.ContractName,
            contract.ContractNo, contract.ContractDateRegistration, contract.ContractCost, contract.ContractConfirmation));
    }

    [Fact]
    public void AUserWithNoUsersRecordStillRecordsAContractWithoutSignature()
    {
        new Users(session) { UserName = "reza", Sign = new byte[] { 9 } };
        // No Users record is named "ali" here, so the lookup finds nothing and Sign1 stays null.
        Assert.Null(new Contract(session).Sign1);
    }

    [Fact]
    public void ContractTypeListsItsContractsAndLosesOneMovedToAnotherType()
    {
        var first = new ContractType(session) { ContractTypeName = "خرید" };
        var second = new ContractType(session);
        var contract = new Contract(session) { ContractTypes = first };
        Assert.Equal("خرید", first.ContractTypeName);
        Assert.Single(first.Contracts, contract);
        // Reassigning the reference both removes the contract from the old type's collection and
        // adds it to the new one's.
        contract.ContractTypes = second;
        Assert.Empty(first.Contracts);
        Assert.Single(second.Contracts, contract);
    }

    [Fact]
    public void ChangeRequestAppearsInItsContract()
    {
        var contract = new Contract(session);
        var request = new ChangeContract(session) { RequestNo = 3, UserName = "ali", Contracts = contract };
        Assert.Single(contract.ChangeContract, request);
        Assert.Equal((3, "ali"), (request.RequestNo, request.UserName));
    }

    [Fact]
    public void AttachmentBelongsToAContractAndAChangeRequestAtOnce()
    {
        var contract = new Contract(session);
        var request = new ChangeContract(session);
        var attachment = new Attachment(session) { Picture = new byte[] { 4, 5 } };
        contract.Attachments.Add(attachment);
        // Contracts and ChangeContracts belong to separate associations, so joining the second
        // collection leaves the first reference in place.
        request.Attachments.Add(attachment);
        Assert.Same(contract, attachment.Contracts);
        Assert.Same(request, attachment.ChangeContracts);
        Assert.Equal(new byte[] { 4, 5 }, attachment.Picture);
    }
}
