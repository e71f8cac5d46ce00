/*
 * Search field selectors 0 to 14; phone numbers one to four take 11 to 14, so phone number n is 10
 * + n.
 */
namespace AgentClient.Core.Enums;

public enum SearchFilter
{
    Surname =0,
    FirstName =1,
    Name1 =2,
    Name2 =3,
    Department =4,
    City =5,
    ZipCode =6,
    Street = 7,
    HouseNumber =8,
    Notice =9,
    CustomerNumber=10,
    PhoneNumber1=11,
    PhoneNumber2=12,
    PhoneNumber3=13,
    PhoneNumber4=14
}
